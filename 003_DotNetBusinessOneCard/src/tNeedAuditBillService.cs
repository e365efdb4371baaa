/*
 * Each method is a service call that reads or changes audit-bill records through
 * tNeedAuditBillManager, or DbLogic for paging, on the business database. Around that work it
 * writes access and change records through a second connection to the user-center database. Every
 * method follows the same sequence: StartDebug, a text log line, open the user-center helper, open
 * a nested business helper, do the work, close both helpers in finally blocks, then EndDebug. Read
 * calls log the access before querying, while most write calls log a change description after the
 * write succeeds. Multi-row writes other than SetProperty 03 run inside a business-database
 * transaction that is committed after the loop or rolled back in the catch. Failures are logged
 * through the user-center helper and rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
	/// tNeedAuditBillService
	/// 审核申报单
	/// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tNeedAuditBillService : MarshalByRefObject, ItNeedAuditBillService, ItNeedAuditBillServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every BaseLogManager record this class writes, so
        /// records from all methods here can be grouped under one name.
        /// </summary>
        private string serviceName = "tNeedAuditBill";

        /// <summary>
        /// Connection string for the user-center database; the access, change and exception logs
        /// are written there. It is read from BaseSystemInfo once, when the instance is created.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// Connection string for the business database that holds the audit-bill rows themselves.
        /// Like the user-center string, it is captured when the instance is constructed, so a later
        /// change to BaseSystemInfo does not affect an existing instance.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Does no setup work; both connection strings come from field initializers, and each
        /// method opens and closes its own helpers, so instances carry no connection state between
        /// calls.
        /// </summary>
        public tNeedAuditBillService()
        {
        }

        #region DataTable GetDataTable(userInfo, fieldName, values) 获取数据表 01
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="values">值列表</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The value returned here is handed back to EndDebug at the end of the method.
            // EndDebug is reached only on success, because every failure path below rethrows
            // before getting there.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo must not be null, since RealName is read here. String.Join throws
            // ArgumentNullException for a null values array, and that happens before any database
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" + "方法：获取数据表01" + "， 返回数据：" + "*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");

            // Placeholder only: the manager's result replaces this table, and on failure the
            // exception leaves the method, so this instance is never returned.
            DataTable dt = new DataTable(tNeedAuditBillEntity.TableName);
            // The user-center helper is created from the configured database type and disposed by
            // the using block. The finally below also closes it explicitly.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened first because the access log record and
                    // any exception log are written through it, including for errors raised later
                    // by the business query.
                    dbHelper.Open(UserCenterDbConnection);
                    // The access record is written before the business query runs, so a read that
                    // fails afterwards is still recorded.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center block, so it is always
                    // closed before the user-center connection it depends on for logging.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            // The manager is built on the business helper and the caller's user
                            // info, so every query it issues runs on the business connection.
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // Rows whose fieldName column matches any entry in values, ordered by
                            // the sort-code field. This overload gives the caller no way to choose
                            // another order.
                            dt = dataLogic.GetDataTable(fieldName, values, tNeedAuditBillEntity.FieldSortCode);
                            // Renamed after the manager's table replaces the placeholder. A
                            // DataTable without a name cannot be serialized by the data-contract
                            // or XML serializers, so a result with no name could not be returned
                            // to a remote client.
                            dt.TableName = tNeedAuditBillEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, which is still open at this
                            // point; the business connection may be the one that failed.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure, so the business connection is
                            // released before control returns to the outer block.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center connection or writing the
                    // access record, and also anything rethrown from the inner block, which then
                    // passes through this handler as well.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection on every path, including when the business
                    // work threw.
                    dbHelper.Close();
                }
            }
            // Timing ends only after both connections are closed, so the measured span includes
            // connection setup and teardown.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }
        #endregion

        #region DataTable GetDataTable(userInfo, selectField, whereSql, sort) 获取数据表 02
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回特定列值</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Null selectField, whereSql or sort are concatenated as empty text, so the log line
            // is still written when the optional arguments are left out.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code field. For example, sort "" orders
            // by tNeedAuditBillEntity.FieldSortCode, while a non-empty sort such as a column name
            // with a direction is passed through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tNeedAuditBillEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(tNeedAuditBillEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access record carries the label for this overload, so the three
                    // GetDataTable variants can be told apart in the log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // whereSql is passed to the manager as text. A null selectField or
                            // whereSql is handed over unchanged, and the manager decides what
                            // columns and rows that means.
                            dt = dataLogic.GetDataTable(selectField, whereSql, sort);
                            // The result is renamed to the entity table name for the same
                            // serialization reason as in the first overload.
                            dt.TableName = tNeedAuditBillEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The exception is recorded against the user-center connection and
                            // then rethrown to the caller.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }
        #endregion

        #region DataTable GetDataTable(userInfo, parameters, selectField, sort) 获取数据表 03
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数列表</param>
        /// <param name="selectField">返回特定列值</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the condition list into readable text for the
            // log; the list itself is passed to the manager untouched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the whereSql overload: an empty or null sort becomes the sort-code
            // field before the query.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tNeedAuditBillEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(tNeedAuditBillEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access record is written before the query, matching the other read
                    // calls.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // The manager's argument order differs from this method's: selectField
                            // comes first, then the condition list, then sort. Swapping them here
                            // would send the field list as conditions.
                            dt = dataLogic.GetDataTable(selectField, parameters, sort);
                            // The table is renamed so the returned result keeps the entity table
                            // name.
                            dt.TableName = tNeedAuditBillEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }
        #endregion

        #region DataTable GetDataTableByPage(userInfo, out recordCount, sort, pageIndex, pageSize, selectField = null, whereSql = null) 取分页数据表
        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">返回记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="selectField">返回特定列值</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">按什么分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the page index is logged; the page size and group are left out of the text
            // line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dt = new DataTable(tNeedAuditBillEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access record is written before paging starts, so the read is recorded
                    // even if it then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Unlike the other reads, paging does not use the manager. The
                            // business helper is handed directly to DbLogic below.
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // DbLogic receives the table name and the Id field name together with
                            // the paging arguments. Sort is not defaulted in this method, so a
                            // null or empty sort reaches DbLogic unchanged. recordCount is
                            // assigned only by this call, which is the single normal path to the
                            // return.
                            dt = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, tNeedAuditBillEntity.TableName, tNeedAuditBillEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The result table is given the entity table name, as with the other
                            // DataTable results.
                            dt.TableName = tNeedAuditBillEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // If DbLogic throws, recordCount never reaches the caller, because the
                            // exception leaves the method instead of returning.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }
        #endregion

        #region tNeedAuditBillEntity GetEntity(userInfo, id) 取实体 01
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">标识列</param>
        /// <returns>tNeedAuditBillEntity</returns>
        public tNeedAuditBillEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id appears in the text log as given, so an empty or null id shows as nothing
            // after the label.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null unless the manager returns an entity. Whatever the manager returns for an
            // unknown id is passed straight back.
            tNeedAuditBillEntity entity = null;
            // The fully qualified name refers to the same BaseSystemInfo type that the using
            // directive brings in elsewhere in this class.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access record goes through the user-center connection before the
                    // business lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // The lookup by identifier is delegated entirely to the manager; no
                            // check on the result is made here.
                            entity = dataLogic.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
        }
        #endregion

        #region tNeedAuditBillEntity GetEntityByCode(userInfo, code) 按编号取实体
        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>tNeedAuditBillEntity</returns>
        public tNeedAuditBillEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged before any connection opens, so malformed input is still visible
            // in the text log even if the lookup fails.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tNeedAuditBillEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access record is written with the by-code label before the business
                    // query runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // The manager resolves the row by its code column, and its result,
                            // whether an entity or nothing, is returned unchanged.
                            entity = dataLogic.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
        }
        #endregion

        #region string GetIdByCode(userInfo, code) 按编号取标识列
        /// <summary>
        /// 按编号取标识列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Starts as an empty string and is replaced by the manager's result. If the manager
            // throws, the exception propagates instead of returning this default.
            string returnValue = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access record is written before the lookup, like the other read calls.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // The code is wrapped as a single equality condition on the code
                            // field, and the Id field is requested as the target column. The value
                            // for the matching row comes back as one string; what arrives when no
                            // row matches is up to the manager.
                            returnValue = dataLogic.GetProperty(new KeyValuePair<string, object>(tNeedAuditBillEntity.FieldCode, code), tNeedAuditBillEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region string GetNameByCode(userInfo, code) GetNameByCode
        /// <summary>
        /// 按编号取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Empty until the lookup returns; failures leave through the rethrow, not through this
            // default.
            string returnValue = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access record is written before the query; its label text is fixed here
                    // and does not change with the lookup key.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // Same single-condition lookup as GetIdByCode, but the target column
                            // is the name field. For example, a code matching one row yields that
                            // row's name.
                            returnValue = dataLogic.GetProperty(new KeyValuePair<string, object>(tNeedAuditBillEntity.FieldCode, code), tNeedAuditBillEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region string GetNameById(userInfo, Id) GetNameById
        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">标识列</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Empty until the manager returns; the name value itself is not checked here.
            string returnValue = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access record is written before the business lookup so the read is
                    // recorded.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // The condition is on the Id field and the target is the name field,
                            // so this is the identifier-based counterpart of GetNameByCode.
                            returnValue = dataLogic.GetProperty(new KeyValuePair<string, object>(tNeedAuditBillEntity.FieldId, Id), tNeedAuditBillEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region string GetProperty(userInfo, id, targetField) 获取属性 01
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">标识列</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段的值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the id and the requested column are logged, which helps trace which field a
            // client read.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Default returned only if the manager itself returns it; exceptions bypass it.
            string returnValue = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access record is written before the business read, as in the other
                    // getters.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // The id becomes an equality condition on the Id field. targetField is
                            // any column name the caller supplies and is passed on without
                            // validation here.
                            returnValue = dataLogic.GetProperty(new KeyValuePair<string, object>(tNeedAuditBillEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region string GetProperty(userInfo, parameter, targetField) 获取属性 02
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段的值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter is a KeyValuePair struct and cannot itself be null, but
            // parameter.Value.ToString() throws NullReferenceException when the value is null.
            // That happens before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnValue = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access record is written before the lookup for this single-condition
                    // overload.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // The condition and target column are passed straight through; the
                            // manager builds the query and returns a single string.
                            returnValue = dataLogic.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region string GetProperty(userInfo, parameters, targetField) 获取属性 03
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件列表</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段的值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is formatted for the log only; the same list object is then given
            // to the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string returnValue = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access record is written before the business query.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // All conditions in the list apply together to select the row whose
                            // targetField value is returned.
                            returnValue = dataLogic.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region int SetProperty(userInfo, id, parameters) 根据编号设置列值 01
        /// <summary>
        /// 根据Id设置列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">标识列</param>
        /// <param name="parameters">列名与列值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the target id and the new column values are written to the text log before any
            // database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Holds the affected-row count reported by the manager; it stays 0 only if the manager
            // reports 0.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access record is written up front here. The only user-center record for
                    // this call is the change record written after the update succeeds.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // Built before SetProperty runs, so anything it reads from the row
                            // reflects the state before the update. Moving it after the write
                            // would describe the new values instead.
                            string theUpdateLog = dataLogic.GetUpdateLog(id, parameters);
                            // Updates every column in parameters for the row with this id, and
                            // returns the number of rows the manager reports as changed.
                            returnValue = dataLogic.SetProperty(id, parameters);
                            // Written only after the update returns, so a failed update leaves an
                            // exception record but no change record.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + theUpdateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region int SetProperty(userInfo, whereParameter, parameters) 根据条件设置列值 02
        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">列名与列值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The single condition and the update list are both formatted by ConvertUtil for the
            // text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // The condition is first turned into an Id. Because GetProperty yields
                            // one string, at most one matched row is updated even if several rows
                            // satisfy the condition; the list-based overload handles many rows.
                            string theId = dataLogic.GetProperty(whereParameter, tNeedAuditBillEntity.FieldId);

                            // The change log is computed for the resolved Id before the write, in
                            // the same order as SetProperty 01.
                            string theUpdateLog = dataLogic.GetUpdateLog(theId, parameters);
                            // The update targets the resolved Id, not the original condition.
                            // Whatever GetProperty returned for a non-matching condition is used
                            // as the Id here.
                            returnValue = dataLogic.SetProperty(theId, parameters);
                            // The change record names the resolved Id, so the log shows which row
                            // the condition selected.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + theId + ")：" + theUpdateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region int SetProperty(userInfo, whereParameters, parameters) 根据条件设置列值 03
        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件列表</param>
        /// <param name="parameters">列名与列值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both lists are formatted for the text log; nothing has been read from the database
            // yet.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // Every row matching all conditions is resolved to its Id first, then
                            // updated one at a time. An empty result skips the loop and returns 0.
                            string[] theIds = dataLogic.GetProperties(whereParameters, tNeedAuditBillEntity.FieldId);
                            // No transaction is begun in this overload, unlike SetProperty 04 and
                            // 05, so each update below runs on its own.
                            foreach (string id in theIds)
                            {
                                // The change log for each row is computed before that row is
                                // written.
                                string theUpdateLog = dataLogic.GetUpdateLog(id, parameters);
                                // Counts accumulate across rows. For example, three matched Ids
                                // each reporting one changed row give a return value of 3.
                                returnValue += dataLogic.SetProperty(id, parameters);
                                // One change record is written per Id, each right after its own
                                // update.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + theUpdateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region int SetProperty(userInfo, name, values, parameter) 设置属性 04
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">数值列表</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join throws for a null values array before any connection opens. A null entry
            // inside the array shows as empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // The transaction starts before the Id lookup, so the lookup and all
                            // updates run on the same transaction of the business connection.
                            dbHelperBusiness.BeginTransaction();
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // Resolves the Ids of rows whose name column equals any of the values.
                            // For example, name "Code" with values {"A","B"} selects rows coded A
                            // or B.
                            string[] theIds = dataLogic.GetProperties(name, values, tNeedAuditBillEntity.FieldId);
                            foreach (string id in theIds)
                            {
                                // This is the single-pair form: one column and its new value, as
                                // opposed to the list used in SetProperty 05.
                                string theUpdateLog = dataLogic.GetUpdateLog(id, parameter);
                                // Affected-row counts from each per-Id update are summed into the
                                // result.
                                returnValue += dataLogic.SetProperty(id, parameter);
                                // Change records go through the user-center helper, which is not
                                // part of the business transaction begun above.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + theUpdateLog);
                            }
                            // Committed only after every Id has been updated, so the business
                            // changes take effect together.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the business-side updates made inside the transaction. Change
                            // records already written through the other connection are outside
                            // this transaction.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region int SetProperty(userInfo, name, values, parameters) 设置属性 05
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">数值列表</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // As in SetProperty 04, the transaction covers both the Id resolution
                            // and the updates that follow.
                            dbHelperBusiness.BeginTransaction();

                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);

                            // Filled by one of the two branches below; the loop never sees the
                            // null initial value.
                            string[] theIds = null;

                            // Any casing of "id", such as "ID" or "Id", skips the lookup and
                            // treats the values as identifiers. Other column names are resolved to
                            // Ids through GetProperties. A null name throws at ToLower inside the
                            // try block, so it goes through the rollback path.
                            if (name.ToLower() != "id")
                                theIds = dataLogic.GetProperties(name, values, tNeedAuditBillEntity.FieldId);
                            else
                                theIds = Array.ConvertAll(values, value => value == null ? null : value.ToString());


                            // For the identifier branch, values {3, "A7", null} become Ids "3",
                            // "A7" and null, and each is updated in turn, null included.
                            foreach (string id in theIds)
                            {
                                // The per-row change log is taken before that row's update, in the
                                // same order as the other SetProperty overloads.
                                string theUpdateLog = dataLogic.GetUpdateLog(id, parameters);
                                // The counts are summed, so the result is the total number of rows
                                // changed across all Ids.
                                returnValue += dataLogic.SetProperty(id, parameters);
                                // One change record per Id, written through the user-center
                                // connection, outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + theUpdateLog);
                            }

                            // Commits after the loop finishes. An exception anywhere above skips
                            // this and leads to the rollback below.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the lookup and update work done on the business
                            // connection before the error is logged and rethrown.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region int SetBatchProperties(userInfo, ids, updateField, updateValues) 批量设置属性
        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="ids">条件Id</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log, so a null ids or updateValues throws here,
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // Running total of affected rows across all Id-value pairs.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A start record is written before any work. Per-row change records follow
                    // inside the loop.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);

                            // Ids and values are paired by position, so the counts must match.
                            // With 3 ids and 2 values, this throws before the transaction starts
                            // and before any row is touched. The exception then travels through
                            // the catch blocks below like any other failure.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                                throw exception;
                            }

                            // The transaction begins only after the length check passes, so it
                            // covers just the paired updates.
                            dbHelperBusiness.BeginTransaction();
                            // Shared index into updateValues, kept in step with the position in
                            // ids.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The change log for one pair is taken before its write. For
                                // example, ids {"a","b"} with field "State" and values {"1","2"}
                                // set State to 1 on row a and to 2 on row b.
                                string theUpdateLog = dataLogic.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Each pair becomes a single-column update on its own Id, and the
                                // affected counts are added up.
                                returnValue += dataLogic.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // One change record per Id, written after its update through the
                                // user-center connection.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + theUpdateLog);
                                // Advances the value index so the next Id gets its own paired
                                // value.
                                i++;
                            }
                            // All pairs are committed together after the loop completes.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes any pairs already written in this transaction when a later
                            // pair fails.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region int SetBatchPropertiesByCode(userInfo, codes, updateField, updateValues) 按编号批量更新数据
        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="codes">条件Code</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // codes and updateValues are joined for the log, so a null array throws before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No start record is written here; the only user-center records are the
                    // per-code entries inside the loop.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // The transaction is started after the manager is created and covers
                            // every per-code update.
                            dbHelperBusiness.BeginTransaction();
                            // Index into updateValues, paired with each code's position. There is
                            // no length check here. With fewer values than codes, updateValues[i]
                            // throws IndexOutOfRangeException mid-loop and the transaction is
                            // rolled back. Extra values are ignored.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The update uses the code as its condition, so there is no Id
                                // lookup and no GetUpdateLog step. Every row with that code
                                // receives updateField set to the paired value.
                                returnValue += dataLogic.SetProperty(new KeyValuePair<string, object>(tNeedAuditBillEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The record lists the code, the field and the new value directly,
                                // since no change log was computed for this path.
                                BaseLogManager.Instance.Add(
                                    dbHelper,
                                    userInfo,
                                    serviceName,
                                    "按编号设置批量属性",
                                    MethodBase.GetCurrentMethod(),
                                    "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // Commits after all codes have been processed.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every code's update in this call when any one of them
                            // fails.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region string[] GetProperties(userInfo, fieldName, values, targetField) 获取多属性 01
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件数值列表</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition is logged as an IN list. String.Join throws for a null values array
            // before connecting.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
            // Starts as an empty array; it is replaced by the manager's result on success.
            string[] returnValue = new string[] { };
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access record is written before the query, matching the other read
                    // calls.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // Returns the targetField value of each row whose fieldName column
                            // equals one of the values; the order and duplicates are as the
                            // manager returns them.
                            returnValue = dataLogic.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region string[] GetProperties(userInfo, whereParameters, targetField) 获取多属性 02
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件列表</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is formatted for the log only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Empty until the manager returns; exceptions bypass this default.
            string[] returnValue = new string[] { };
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access record is written before the business query.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // Returns the target column for every row that matches all the
                            // conditions in the list.
                            returnValue = dataLogic.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region string Add(userInfo, entity, out statusCode, out statusMessage) 新增实体
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">tNeedAuditBillEntity</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>标识列</returns>
        public string Add(BaseUserInfo userInfo, tNeedAuditBillEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the method name is logged; the entity contents do not appear in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string returnValue = string.Empty;
            // statusCode is set to empty up front. statusMessage is assigned only on the success
            // path. Failures leave the method by exception, so the compiler's out-parameter rule
            // is met on the one normal return.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // The manager inserts the entity and returns its identifier as a
                            // string, which becomes the method's result.
                            returnValue = dataLogic.AddEntity(entity);
                            // The status code is fixed to the add-success value, and the message
                            // is looked up from that code, so both describe success only after
                            // AddEntity has returned.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dataLogic.GetStateMessage(statusCode);
                            // The change record is written after the insert so it can include the
                            // new Id. A failed insert leaves only the exception record.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region int Update(userInfo, entity, out statusCode, out statusMessage) 更新实体
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">tNeedAuditBillEntity</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tNeedAuditBillEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int returnValue = 0;
            // Initialized so the out parameter has a value early; it is overwritten with the
            // update-success code after the update.
            statusCode = string.Empty;
            // Declared outside the try so the change log string is available when the change
            // record is written.
            string theUpdateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // Computed from the entity before UpdateEntity runs, so it reflects
                            // the stored row as it was before the update.
                            theUpdateLog = dataLogic.GetUpdateLog(entity);
                            // The result is the affected-row count the manager reports for this
                            // entity's update.
                            returnValue = dataLogic.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            // The message comes from the manager for the update-success code, in
                            // the same way as in Add.
                            statusMessage = dataLogic.GetStateMessage(statusCode);
                            // Written only after a successful update and includes the entity's Id
                            // with the change log computed earlier.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + theUpdateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region int SetDeleted(userInfo, id) 根据Id置删除状态
        /// <summary>
        /// 根据Id置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">标识列</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The record is written before the delete flag is set, so a failed deletion
                    // still leaves this record as well as the exception log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // The manager marks the row with this id as deleted and returns the
                            // affected count; the row itself is not removed by anything in this
                            // method.
                            returnValue = dataLogic.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region int SetDeleted(userInfo, parameter) 根据条件置删除状态
        /// <summary>
        /// 根据条件置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException for a null value, before
            // any connection is opened. The same text appears again in the record below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition is recorded before the manager runs, as in the Id-based
                    // overload.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // The single pair is wrapped in a one-element array so the manager's
                            // array-based SetDeleted can apply it as the condition.
                            returnValue = dataLogic.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region int SetDeleted(userInfo, parameters) 根据条件置删除状态
        /// <summary>
        /// 根据条件置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件列表</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The parameter list is formatted for both this text log and the user-center record.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Written before the deletion, so the request is recorded even if the manager
                    // fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // All conditions in the list apply together to select the rows marked
                            // as deleted.
                            returnValue = dataLogic.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region int SetDeletedByCode(userInfo, code) 根据编号 置删除状态
        /// <summary>
        /// 根据编号 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Nothing is logged to the user-center database before the deletion here; the
                    // record is written only afterwards.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // The code becomes a one-element condition array on the code field, so
                            // every row with that code is marked as deleted.
                            returnValue = dataLogic.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tNeedAuditBillEntity.FieldCode, code) });
                            // Written after the manager returns, so only successful deletions
                            // produce this record.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region string BatchAdd(userInfo, entities, out statusCode, out statusMessage) 批量新增实体
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">tNeedAuditBillEntity数组</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>标识列</returns>
        public string BatchAdd(BaseUserInfo userInfo, tNeedAuditBillEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string returnValue = string.Empty;
            // statusMessage is assigned only after all inserts succeed; failures leave through the
            // rethrow.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // The transaction starts before the manager is created and wraps every
                            // insert in the loop.
                            dbHelperBusiness.BeginTransaction();
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // returnValue is overwritten on each pass, so the caller receives the
                            // Id from the last AddEntity call. An empty array skips the loop,
                            // returns an empty string, and still reports the add-success status.
                            foreach (tNeedAuditBillEntity entity in entities)
                            {
                                returnValue = dataLogic.AddEntity(entity);
                                // Each insert gets its own change record with its new Id, written
                                // outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // The status is set before the commit. If the commit throws, the catch
                            // rethrows and the caller never receives this status.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dataLogic.GetStateMessage(statusCode);
                            // Commits all inserts at once, after the loop finishes.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every insert made in this call when any of them fails.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region int BatchUpdate(userInfo, entities, out statusCode, out statusMessage) 批量更新实体
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">tNeedAuditBillEntity数组</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tNeedAuditBillEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;
            // Reused for each entity in the loop; it holds the change log of the entity being
            // processed.
            string theUpdateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // All updates in the loop run on this one business transaction.
                            dbHelperBusiness.BeginTransaction();
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // Affected counts are summed. For example, two entities each reporting
                            // one changed row give 2. A null entities array throws when the loop
                            // starts, inside the try.
                            foreach (tNeedAuditBillEntity entity in entities)
                            {
                                // Taken before each entity's update so it reflects that row's
                                // prior state.
                                theUpdateLog = dataLogic.GetUpdateLog(entity);
                                returnValue += dataLogic.UpdateEntity(entity);
                                // One change record per entity, with its Id and change log.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + theUpdateLog);
                            }
                            // The status code and message are set only after every entity has been
                            // updated.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dataLogic.GetStateMessage(statusCode);
                            // Commits after both the loop and the status assignment have
                            // succeeded.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all entity updates in this call if any one of them fails.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region int BatchSetDelete(userInfo, ids) 批量根据Id置删除状态
        /// <summary>
        /// 批量根据Id置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">标识列数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array makes String.Join throw here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The Ids are recorded before the deletion runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // The transaction wraps the single manager call that marks all Ids at
                            // once.
                            dbHelperBusiness.BeginTransaction();
                            // One call with the whole array; the result is the total affected
                            // count the manager reports.
                            returnValue = dataLogic.SetDeleted(ids);
                            // Commits the delete flags for all Ids together.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the deletion if the manager call fails.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region int BatchSetDeleteByCodes(userInfo, codes) 批量根据Code置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号列表</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null codes array makes String.Join throw before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;
            // Filled by the code-to-Id lookup and reused both for the deletion and for the change
            // record.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tNeedAuditBillManager dataLogic = new tNeedAuditBillManager(dbHelperBusiness, userInfo);
                            // Codes are resolved to Ids before the transaction starts, so the
                            // lookup runs outside it. Codes with no matching row simply add no Id.
                            ids = dataLogic.GetProperties(tNeedAuditBillEntity.FieldCode, codes, tNeedAuditBillEntity.FieldId);
                            // The transaction begins after the lookup and covers only the
                            // deletion.
                            dbHelperBusiness.BeginTransaction();
                            // The resolved Ids are marked as deleted in one manager call; the
                            // result is the affected count it reports.
                            returnValue = dataLogic.SetDeleted(ids);
                            // The deletion is committed before the change record is written.
                            dbHelperBusiness.CommitTransaction();
                            // The record lists the resolved Ids, not the codes the caller
                            // supplied, and is written only after the commit.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // If the lookup or the deletion fails, the business work is rolled
                            // back before the error is logged and rethrown.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion
    }
}
