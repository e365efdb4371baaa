/*
 * Serves the CZRecord table: each public method reads or writes rows of that table in the business
 * database and records what it did in the user-center database. Every method has the same shape:
 * start a debug timer, write a text log line, open a user-center helper, then open a business
 * helper inside it and hand the work to a new CZRecordManager, or to DbLogic for paging. A failure
 * is logged through the still-open user-center helper and rethrown, and each helper is closed in
 * its own finally, the inner business helper before the outer one. Methods that touch several
 * rows, except the list-condition SetProperty, begin, commit and roll back a transaction on the
 * business helper. The audit entries go through the user-center helper, on which no transaction is
 * begun. The class derives from MarshalByRefObject and asks WCF to include exception details in
 * faults, and apart from three fields set once it keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 充值、消费
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class CZRecordService : System.MarshalByRefObject, ICZRecordService, ICZRecordServiceAuto
    {
        /// <summary>
        /// Label for the service in every BaseLogManager audit entry and in the text log lines.
        /// Every call on this instance reports the same label.
        /// </summary>
        private string serviceName = "CZRecord";
        /// <summary>
        /// Connection string for the user-center database, read from BaseSystemInfo when the
        /// instance is constructed. Because it is readonly and captured once, a later change to
        /// BaseSystemInfo is not seen by an instance that already exists. Every method opens its
        /// audit and exception-logging helper with it.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database that holds the CZRecord table, captured the
        /// same way at construction. Every manager and DbLogic call in this class works through a
        /// helper opened on it.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #region public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values) 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">生成的数据表的字段名数组,空或为NULL的话,返回所有</param>
        /// <param name="values">条件</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug takes at the end of the method.
            // EndDebug is reached only on a normal return, because every failure path rethrows
            // before it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Initial value only. On a normal return this table has been replaced by the manager's
            // result, and on a failure it is never returned.
            DataTable returnDT = new DataTable(CZRecordEntity.TableName);
            // The request is logged before any database is opened. values is joined with commas
            // into the logged list, so fieldName "Code" with {"A1","B2"} logs "Code in (A1,B2)". A
            // null values array makes String.Join throw here, before any connection work. userInfo
            // must be non-null, because RealName is read from it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");
            // The user-center helper is the outer resource: it is opened first and closed last. It
            // stays open for the whole business step, so that both the audit entry and any
            // exception log can be written through it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit entry below, which writes through this helper.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // In the read methods the audit entry is added before the business database is
                    // touched. The read is therefore recorded even when the query that follows
                    // fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());
                    // The business-database helper is nested inside the user-center one. Its own
                    // try/finally closes it before control returns to the outer block.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // A new manager is built for each call, on the open business helper
                            // and the caller's user info. This class keeps no manager between
                            // calls.
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // Hands over a field-plus-values lookup. The ordering is fixed to the
                            // entity's sort-code field, because this overload takes no sort
                            // argument from the caller.
                            returnDT = busCZRecordManager.GetDataTable(fieldName, values, CZRecordEntity.FieldSortCode);
                            // The table name is set after the manager returns. The caller
                            // therefore gets a table named after the entity, whatever name the
                            // manager's query produced.
                            returnDT.TableName = CZRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A failure in the business step is logged through the user-center
                            // helper, which is still open at this point, and then rethrown to the
                            // enclosing handler.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer handler receives failures from the user-center open, from the
                    // audit write and from the rethrown inner block, logs them and rethrows.
                    // Because the service sets IncludeExceptionDetailInFaults, a WCF client gets
                    // the exception details in the fault.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            // Timing closes only on success. A thrown exception leaves this line and the return
            // unreached.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnDT;
        }
        #endregion

        #region public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">选择列，默认选择所有</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // selectField, whereSql and sort are logged as given. Null values concatenate as empty
            // text, so a call that uses every default logs empty slots instead of throwing.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // An empty or null sort falls back to the entity's sort-code field, so this overload
            // never passes a blank ordering to the manager. For example, sort = "" becomes
            // CZRecordEntity.FieldSortCode, while any non-empty text passes through unchanged.
            if (String.IsNullOrEmpty(sort))
            {
                sort = CZRecordEntity.FieldSortCode;
            }
            DataTable returnDT = new DataTable(CZRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit label separates this overload from the field/values variant and
                    // the parameter-list variant in the user-center log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // whereSql reaches the manager as raw condition text, together with
                            // the optional select list. A null selectField or whereSql is passed
                            // on as null, and what the manager does with that is decided there.
                            returnDT = busCZRecordManager.GetDataTable(selectField, whereSql, sort);
                            returnDT.TableName = CZRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnDT;
        }
        #endregion

        #region public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null) 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="selectField">选择列，默认选择所有</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The conditions are rendered for the text log by ConvertUtil.ParametersToString, not
            // printed directly as in the whereSql overload. A null parameters list reaches that
            // helper before anything else happens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the whereSql overload: a blank sort becomes the sort-code field
            // before the query is built.
            if (String.IsNullOrEmpty(sort))
            {
                sort = CZRecordEntity.FieldSortCode;
            }
            DataTable returnDT = new DataTable(CZRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // The argument order differs from this method's signature. The manager
                            // receives selectField first, then the key/value conditions, then
                            // sort, so a change to either side must keep the two in step.
                            returnDT = busCZRecordManager.GetDataTable(selectField, parameters, sort);
                            returnDT.TableName = CZRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnDT;
        }
        #endregion

        #region public System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null) 取分页数据表
        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">返回记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">第几页，序号从1开始</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">分页取数据表的范围</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">group字段</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the page number but not pageSize. Unlike the two GetDataTable overloads above,
            // this method does not default an empty sort.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable returnDT = new DataTable(CZRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Paging bypasses CZRecordManager and calls DbLogic directly, passing
                            // the table name and the Id field as key. recordCount is filled
                            // through the out parameter, and sort, selectField, whereSql and group
                            // are passed through unchanged. With 1-based pages, pageIndex 3 and
                            // pageSize 20 ask for the 41st to 60th rows in sort order.
                            returnDT = DbLogic.GetDataTableByPage(dbHelper, out recordCount, CZRecordEntity.TableName, CZRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // As in the other table reads, the name is reset so the caller sees
                            // the entity's table name whatever DbLogic produced.
                            returnDT.TableName = CZRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnDT;
        }
        #endregion

        #region public CZRecordEntity GetEntity(BaseUserInfo userInfo, string id) 取实体
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public CZRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null unless the manager returns an entity. Whether an unknown id gives null or
            // an exception is decided by CZRecordManager.GetEntity.
            CZRecordEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取实体01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // The id string is passed to the manager unchanged. This service does
                            // no checks on its format.
                            entity = busCZRecordManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public CZRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code) 按编号取实体
        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public CZRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Same flow as GetEntity, but the lookup goes through the code column instead of the
            // key. The result stays null unless the manager finds an entity.
            CZRecordEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // Which row comes back when a code is missing or repeated depends on
                            // the manager's GetEntityByCode.
                            entity = busCZRecordManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code) 按Code取Id
        /// <summary>
        /// 按Code取Id
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without an initial value. The compiler accepts this because every path that
            // reaches the return passes through the assignment in the inner try, and every other
            // path throws.
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // Reads one column, Id, from the row where Code equals code, through
                            // the manager's single-condition GetProperty. GetNameByCode and
                            // GetNameById below make the same call with a different key column or
                            // target column.
                            returnValue = busCZRecordManager.GetProperty(new KeyValuePair<string, object>(CZRecordEntity.FieldCode, code), CZRecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code) 按Code取Name
        /// <summary>
        /// 按Code取Name
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Like GetIdByCode, assigned only inside the inner try. Every path that skips that
            // assignment ends in a throw.
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // Same single-condition lookup as GetIdByCode, but it returns the Name
                            // column of the row whose Code equals code.
                            returnValue = busCZRecordManager.GetProperty(new KeyValuePair<string, object>(CZRecordEntity.FieldCode, code), CZRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id) 按Id取Name
        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Assigned only by the manager call below, following the same pattern as the other
            // single-value lookups.
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // Keyed on the Id column. The result is the same as calling
                            // GetProperty(userInfo, Id, CZRecordEntity.FieldName) on this service.
                            returnValue = busCZRecordManager.GetProperty(new KeyValuePair<string, object>(CZRecordEntity.FieldId, Id), CZRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField) 获取属性01
        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">列名</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // Turns id into an Id = id condition. targetField is passed through as
                            // a column name, so the caller chooses which column comes back.
                            returnValue = busCZRecordManager.GetProperty(new KeyValuePair<string, object>(CZRecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField) 获取属性02
        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">列名</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value must be non-null, because ToString is called on it for the text log
            // before any database work. A null Value throws NullReferenceException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // The key/value condition is passed to the manager unchanged. The
                            // comparison it implies is defined there.
                            returnValue = busCZRecordManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField) 获取属性03
        /// <summary>
        /// 获取属性03
        /// </summary>
        ///<param name="userInfo">用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">列名</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The whole list is rendered for the text log by ConvertUtil before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // All conditions go to the manager's list overload in one call, and it
                            // decides how they combine. The call returns a single column value, as
                            // the one-condition overloads do.
                            returnValue = busCZRecordManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters) 根据id设置列值
        /// <summary>
        /// 根据id设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">列值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The id and the rendered column/value pairs are logged before any change is made.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // In the write methods the audit entry is not written up front. The
                    // user-center helper is still opened now, so that the entry can be written
                    // after the change and carry the change description.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // The change description is taken before SetProperty runs. Anything
                            // GetUpdateLog reads from the database is therefore the row as it was
                            // before this update; swapping these two lines would make it read the
                            // updated row.
                            string strLog = busCZRecordManager.GetUpdateLog(id, parameters);
                            // The manager's affected-row count for this id becomes the method's
                            // result.
                            returnValue = busCZRecordManager.SetProperty(id, parameters);
                            // The audit entry is written only after SetProperty has returned, so a
                            // failing update leaves no audit record. The entry pairs the id with
                            // the description taken before the change.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + strLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 根据条件设置列值
        /// <summary>
        /// 根据条件设置列值（唯一记录）
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">条件（如果返回多个记录，则抛异常）</param>
        /// <param name="parameters">列值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both the condition and the new values are rendered through ConvertUtil for the text
            // log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);

                            // The single condition is first resolved to one Id through
                            // GetProperty, and the update then goes by that Id. It therefore
                            // touches the row whose Id came back, not every row that matches the
                            // condition. No transaction spans the lookup and the update.
                            string id = busCZRecordManager.GetProperty(whereParameter, CZRecordEntity.FieldId);
                            // As in the Id overload, the description is taken before the update so
                            // that it reflects the stored values before the change.
                            string strLog = busCZRecordManager.GetUpdateLog(id, parameters);
                            returnValue = busCZRecordManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + strLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 根据条件设置列值
        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        ///<param name="userInfo">用户</param>
        /// <param name="whereParameters">条件（多个条件间以and相连）</param>
        /// <param name="parameters">列值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both parameter lists are rendered for the text log before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);

                            // Collects the Id of every row that matches the whereParameters, then
                            // updates them one at a time. Each row thus gets its own before-change
                            // description and its own audit entry.
                            string[] ids = busCZRecordManager.GetProperties(whereParameters, CZRecordEntity.FieldId);
                            // No transaction is begun in this method. If the third of five ids
                            // throws, the updates already made to the first two are not undone
                            // here, and the remaining ids are skipped. An empty match list leaves
                            // returnValue at 0.
                            foreach (string id in ids)
                            {
                                string strLog = busCZRecordManager.GetUpdateLog(id, parameters);
                                // Counts add up across ids: if three ids each report 1 affected
                                // row, the method returns 3.
                                returnValue += busCZRecordManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter) 根据条件设置列值
        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        ///<param name="userInfo">用户</param>
        /// <param name="name">条件列名</param>
        /// <param name="values">条件值字符串数组</param>
        /// <param name="parameter">列值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // values must be non-null for the String.Join in this log line; a null array throws
            // before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Unlike the list-condition overload, this one begins a transaction
                            // before the manager is created. The manager is built on this same
                            // helper, so both the Id lookup and every update go through the helper
                            // that holds the transaction.
                            dbHelper.BeginTransaction();

                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);

                            // Selects the Ids of rows whose name column equals any of values. For
                            // example, name "Code" with {"A1","B2"} gives the Ids of both rows,
                            // and each is then updated in turn with the single column/value pair.
                            string[] ids = busCZRecordManager.GetProperties(name, values, CZRecordEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // This GetUpdateLog overload takes one key/value pair, matching
                                // the single-column SetProperty that follows.
                                string strLog = busCZRecordManager.GetUpdateLog(id, parameter);
                                returnValue += busCZRecordManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                            }
                            // Commits only after every id has been updated and its audit entry
                            // added. The audit entries are written through the user-center helper,
                            // which has no transaction begun, so they are not part of this commit.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the transaction begun above, which the earlier loop
                            // updates belong to, before the failure is logged and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters) 根据条件设置列值
        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        ///<param name="userInfo">用户</param>
        /// <param name="name">条件列名称</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">列值（列名--列值）</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Same logging as the single-pair overload, but with the full list of columns to set.
            // values must be non-null for String.Join.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();

                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);

                            // Filled by one of the two branches below. The foreach that follows
                            // walks whatever they produce.
                            string[] ids = null;
                            // When the condition column is Id, compared in lower case so that "ID"
                            // and "id" both match, values are already Ids and the lookup query is
                            // skipped. Any other column goes through GetProperties. name must be
                            // non-null, because ToLower is called on it.
                            if (name.ToLower() != "id")
                            {
                                // Maps each value of the name column to the Ids of matching rows.
                                // The loop below therefore runs once per matched row, not once per
                                // value.
                                ids = busCZRecordManager.GetProperties(name, values, CZRecordEntity.FieldId);
                            }
                            else
                            {
                                // Each value becomes its string form and null entries stay null,
                                // so {12, "34", null} becomes {"12", "34", null}. These ids are
                                // used as given, without a lookup to confirm the rows exist.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // One description, one update and one audit entry per id. The row
                            // counts are added to the result inside the transaction begun above.
                            foreach (string id in ids)
                            {
                                string strLog = busCZRecordManager.GetUpdateLog(id, parameters);
                                returnValue += busCZRecordManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                            }
                            // The commit covers the lookup, when one was made, and every update in
                            // the loop.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback happens before the failure is logged, so the business
                            // transaction is ended first.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 批量更新数据
        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">被更新的Id(长度要与更新的值数组长度一样)</param>
        /// <param name="updateField">被更新的字段</param>
        /// <param name="updateValues">被更新的值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both ids and updateValues are joined for the text log, so neither may be null; a
            // null array throws before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Besides the per-id audit entries, this method writes a start-of-batch entry
                    // before any update. That entry exists even when the batch is later rejected
                    // or rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);

                            // The two arrays are paired by position and must have the same length.
                            // For ids {"a","b","c"} and updateValues {"x","y"}, the call is
                            // rejected here before any update is made.
                            if (ids.Length != updateValues.Length)
                            {
                                // The mismatch error is created before BeginTransaction is called.
                                // It is logged here and then thrown into this block's catch.
                                Exception error = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, error);
                                throw error;
                            }
                            // The transaction starts only after the length check has passed. It
                            // then spans every update in the loop.
                            dbHelper.BeginTransaction();
                            // i moves through updateValues in step with the foreach over ids, so
                            // ids[k] receives updateValues[k]. For ids {"a","b"} and values
                            // {"x","y"}, row a gets x and row b gets y in updateField.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The before-change description covers only this id and the one
                                // column being written. It is built before the update, so it does
                                // not see the new value.
                                string strLog = busCZRecordManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // A single-column update by Id. Each result is added to the total
                                // that is returned.
                                returnValue += busCZRecordManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                                i++;
                            }
                            // Commits after all pairs have been written. Any throw inside the loop
                            // reaches the catch below, which rolls back.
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
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 按编号批量更新数据
        /// <summary>
        /// 按编号批量更新数据
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">被更新的Code(长度要与更新的值数组长度一样)</param>
        /// <param name="updateField">被更新的字段</param>
        /// <param name="updateValues">被更新的值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both codes and updateValues are joined for the log, so neither may be null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);

                            // No length check comes before this loop. codes drives the loop and
                            // updateValues is read by position. If updateValues has fewer entries
                            // than codes, indexing past its end throws IndexOutOfRangeException
                            // inside the transaction, and the catch rolls back.
                            dbHelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates by a Code = code condition instead of by Id, with one
                                // manager call per code. Whatever count the manager returns for
                                // each condition is added to the total.
                                returnValue += busCZRecordManager.SetProperty(new KeyValuePair<string, object>(CZRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // No before-change description is taken here. The audit entry
                                // records only the code, the field and the new value.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every code update made in the loop so far, then logs and
                            // rethrows.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)  .获取列数组
        ///<summary>
        /// 获取列数组
        ///</summary>
        ///<param name="userInfo">用户</param>
        ///<param name="fieldName">条件列名</param>
        ///<param name="values">条件值数组字符串</param>
        ///<param name="targetField">需要获取值的列名</param>
        /// <returns>字符串数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // values must be non-null; it is joined into the log line as the logged IN list.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
            string[] returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // Returns the targetField value of each row whose fieldName equals any
                            // of values. For fieldName "Code" with {"A1","B2"} and targetField Id,
                            // it returns the Ids of those rows. The manager's array is returned
                            // unchanged.
                            returnValue = busCZRecordManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)     获取列数组
        /// <summary>
        /// 获取列数组
        /// </summary>
        ///<param name="userInfo">用户</param>
        /// <param name="whereParameters">条件（多个条件间以and相连）</param>
        /// <param name="targetField">需要获取值的列名</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The list of conditions is rendered through ConvertUtil for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // The manager combines the conditions and returns the targetField
                            // column of every matching row. No transaction is begun for this read.
                            returnValue = busCZRecordManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, CZRecordEntity entity, out string statusCode, out string statusMessage) 新增实体
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="userInfo">用户</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, CZRecordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            // Stays empty unless AddEntity returns. On a normal return it holds the new key.
            string returnValue = string.Empty;
            // statusCode starts empty, and statusMessage is assigned only inside the try. The
            // compiler accepts this because every path that could leave statusMessage unassigned
            // ends in a throw, so a normal return always carries both values.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // AddEntity returns the key of the new row. That key becomes the
                            // method's return value and goes into the audit entry.
                            returnValue = busCZRecordManager.AddEntity(entity);
                            // The status is set to OKAdd without looking at the returned key. A
                            // failed insert shows up only as an exception.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text for that status comes from the manager.
                            statusMessage = busCZRecordManager.GetStateMessage(statusCode);
                            // The audit entry is written after the insert, so only inserts that
                            // returned are audited.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, CZRecordEntity entity, out string statusCode, out string statusMessage) 更新实体
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="userInfo">用户</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, CZRecordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            // Declared outside the helpers, but used only inside the inner try, where it holds the
            // description built before the update.
            string strLog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // Built before UpdateEntity, so anything it reads from the database is
                            // the stored row as it was before this update. The text then goes into
                            // the audit entry.
                            strLog = busCZRecordManager.GetUpdateLog(entity);
                            returnValue = busCZRecordManager.UpdateEntity(entity);
                            // As in Add, the status is OKUpdate whatever row count UpdateEntity
                            // returned, including 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = busCZRecordManager.GetStateMessage(statusCode);
                            // The audit text joins the entity's Id with the description taken
                            // before the update.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id) 根据Id置删除状态
        /// <summary>
        /// 根据Id置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The id is logged as given before anything is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The three SetDeleted overloads record their audit entry before the change. A
                    // deletion that fails still leaves an audit entry for the attempt.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // Passes false as the manager's second argument, as the list-condition
                            // overload and both batch deletes also do. The single-condition
                            // overload below calls the manager without that argument.
                            returnValue = busCZRecordManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 根据条件置删除状态
        /// <summary>
        /// 根据条件置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated here and again for the audit text, so a null
            // Value throws before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // The condition goes to the manager's one-argument SetDeleted. The row
                            // count it returns becomes the method's result.
                            returnValue = busCZRecordManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters) 根据条件置删除状态
        /// <summary>
        /// 根据条件置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit text carries the same ConvertUtil rendering of the conditions as
                    // the text log line.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // The whole condition list goes to the manager in one call, with false
                            // as the second argument. No transaction is begun here.
                            returnValue = busCZRecordManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code) 根据学号（用户名）置删除状态
        /// <summary>
        /// 根据学号（用户名）置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">唯一标识</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // Builds a Code = code condition and makes the same manager call as
                            // the single-condition SetDeleted overload.
                            returnValue = busCZRecordManager.SetDeleted(new KeyValuePair<string, object>(CZRecordEntity.FieldCode, code));
                            // Unlike SetDeleted, this entry is written after the change, so a
                            // failed deletion by code leaves no audit entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, CZRecordEntity[] entities, out string statusCode, out string statusMessage) 批量新增实体
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">要新增的实体组</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, CZRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            // Holds the key of the most recent insert. For an empty entities array it stays empty,
            // while the status still reports OKAdd.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction begins before the manager is built on this helper.
                            // Every insert in the loop is therefore covered by it.
                            dbHelper.BeginTransaction();
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // Entities are inserted in array order inside one transaction. Each
                            // insert gets its own audit entry with the key it just produced.
                            foreach (CZRecordEntity entity in entities)
                            {
                                // Overwritten on every pass, so the caller receives only the last
                                // entity's key. For three entities whose inserts return k1, k2 and
                                // k3, the method returns k3.
                                returnValue = busCZRecordManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = busCZRecordManager.GetStateMessage(statusCode);
                            // The commit comes after the status values are set. If the commit
                            // throws, the exception propagates and none of those values reach the
                            // caller.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert in this batch before the failure is logged and
                            // rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, CZRecordEntity[] entities, out string statusCode, out string statusMessage) 批量更新实体
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">要更新的实体组</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, CZRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // One transaction covers all the entity updates below.
                            dbHelper.BeginTransaction();
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            foreach (CZRecordEntity entity in entities)
                            {
                                // Each entity's description is taken before its own update, so it
                                // reflects that row before this batch changed it.
                                string strLog = busCZRecordManager.GetUpdateLog(entity);
                                // The row counts from each UpdateEntity are added up, so two
                                // entities that each update one row give a result of 2.
                                returnValue += busCZRecordManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + strLog);
                            }
                            // The status is set to OKUpdate after the loop, without regard to the
                            // summed count, even when it is 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = busCZRecordManager.GetStateMessage(statusCode);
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
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids) 根据ids批量设置删除标识
        /// <summary>
        /// 根据ids批量设置删除标识
        /// </summary>
        ///<param name="userInfo">用户</param>
        /// <param name="ids">要设置的Ids</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ids must be non-null; it is joined for both the text log and the audit text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry with the full id list is written before the transaction
                    // starts. It therefore records the attempt even when the rollback path runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // All ids go to the manager in a single call instead of a loop. The
                            // count it returns becomes the result.
                            returnValue = busCZRecordManager.SetDeleted(ids, false);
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
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes) 根据编号批量设置删除标识
        /// <summary>
        /// 根据编号批量设置删除标识
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">编号</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // codes must be non-null; it is joined into this log line before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
            int returnValue = 0;
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CZRecordManager busCZRecordManager = new CZRecordManager(dbHelper, userInfo);
                            // Codes are first mapped to Ids with the same field-plus-values lookup
                            // that GetProperties uses. This lookup runs before BeginTransaction,
                            // so it is not part of the transaction.
                            ids = busCZRecordManager.GetProperties(CZRecordEntity.FieldCode, codes, CZRecordEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // Soft-deletes the resolved Ids in one manager call, with the same
                            // false argument as BatchSetDelete. The manager's count is returned.
                            returnValue = busCZRecordManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // The audit entry lists the resolved Ids, not the codes the caller
                            // passed, and it is written only after the commit.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // The rollback is reached for failures in the lookup, in the deletion
                            // or in the commit, before the failure is logged and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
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
                    // 关闭数据库
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        } 
        #endregion
    }
}
