/*
 * Exposes read, update, soft-delete and insert operations on tPlaceArea records as a service, each
 * working through two database connections. Most public methods write a text log line and start a
 * debug timer, open the user-center database for audit and exception logging, then open the
 * business database, where a tPlaceAreaManager, DbLogic or direct SQL does the actual work.
 * Several multi-row writes wrap their loop in a business-database transaction, while audit entries
 * go over the separate user-center connection. Connection strings and the audit service label are
 * instance fields read when the object is built. The class is marked to include exception details
 * in service faults, so rethrown errors reach clients with their messages.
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
    /// tPlaceArea 的服务实现。
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tPlaceAreaService : MarshalByRefObject, ItPlaceAreaService, ItPlaceAreaServiceAuto
    {
        /// <summary>
        /// 服务名称。
        /// </summary>
        private string serviceName = "tPlaceArea";

        /// <summary>
        /// 用户中心数据库连接。
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务数据库连接。
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region ItPlaceAreaService 成员

        #region public DataTable GetDataTable(BaseUserInfo userInfo,string fieldName, string[] values)
        /// <summary>
        /// 取数据表。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="fieldName">条件列。</param>
        /// <param name="values">条件值。</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start mark that only EndDebug below consumes. EndDebug sits
            // after the using block, so a call that throws never reaches it, and only calls that
            // return normally end their timing.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The log text is built before any connection opens. A null userInfo throws
            // NullReferenceException here, and a null values array makes string.Join throw
            // ArgumentNullException, so neither database is touched. Example: fieldName "Code"
            // with values {"A1","B2"} is logged as "Code in (A1,B2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // Named placeholder that the manager's result replaces on success; on failure the
            // method throws instead of returning it.
            DataTable dataTable = new DataTable(tPlaceAreaEntity.TableName);
            // The user-center helper is opened first and wraps the business helper. Both the audit
            // write and every exception log below go through it, so it has to stay open until the
            // inner block finishes.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opening uses the connection string captured in the field when the service
                    // object was created, not a fresh read of BaseSystemInfo.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // For this read the access is audited before the query runs, so the entry
                    // exists even when the query later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper gets its own database type setting and connection
                    // string, separate from the user center, so the two connections can point at
                    // different database kinds.
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);

                            // The manager is bound to this business helper and the calling user,
                            // so every query it issues runs over the connection opened just above.
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // The order is fixed to the sort-code column; this overload gives the
                            // caller no way to choose another sort.
                            dataTable = itemManager.GetDataTable(fieldName, values, tPlaceAreaEntity.FieldSortCode);
                            // Renamed so the caller always receives a table named
                            // tPlaceAreaEntity.TableName, whatever name the manager's result
                            // carried.
                            dataTable.TableName = tPlaceAreaEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // A failure in the business work is logged here through the
                            // user-center helper and rethrown. The same exception then reaches the
                            // outer catch and is logged a second time there.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Runs whether or not the query failed, closing the business
                            // connection before the user-center helper's own finally closes that
                            // one.
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Reached by failures in opening the user center or writing the audit entry,
                    // and by anything rethrown from the inner block; in every case the exception
                    // leaves the method.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closing here and disposing at the end of the using block both happen even on
                    // the exception path.
                    userCenterDbHelper.Close();
                }
            }

            // Only reached on success, pairing with the start mark taken at entry.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo,string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 取数据列表。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="selectField">选择的列。</param>
        /// <param name="whereSql">查询条件。</param>
        /// <param name="sort">排序。</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same timing pattern: the mark is ended only when the method returns normally.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // whereSql and sort are written into the text log as raw strings; null values simply
            // concatenate as empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the sort-code column, while a caller value such
            // as "Name DESC" passes through unchanged. This is why GetDataTable(userInfo) with no
            // other arguments still returns an ordered table.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tPlaceAreaEntity.FieldSortCode;
            }

            DataTable dataTable = new DataTable(tPlaceAreaEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit label distinguishes this overload from the other two GetDataTable
                    // methods in the log table.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);

                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // selectField and whereSql go to the manager exactly as received; what
                            // a null column list or null filter means is decided inside the
                            // manager.
                            dataTable = itemManager.GetDataTable(selectField, whereSql, sort);
                            // Keeps the table name stable for callers regardless of what the
                            // manager named its result.
                            dataTable.TableName = tPlaceAreaEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            // Rethrown after logging so the outer catch and finally still run and
                            // the user-center connection is closed.
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Skipped on failure; the timing record only covers successful calls.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 取数据列表。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="parameters">条件。</param>
        /// <param name="selectField">选择的列。</param>
        /// <param name="sort">排序。</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // ConvertUtil.ParametersToString turns the condition list into readable text for the
            // log before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same default as the whereSql overload: an absent sort becomes the sort-code column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tPlaceAreaEntity.FieldSortCode;
            }

            DataTable dataTable = new DataTable(tPlaceAreaEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the query, so failing queries still leave an access entry.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);

                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // The manager takes the column list first and the conditions second,
                            // the reverse of this method's own parameter order, so keep them in
                            // this order when editing.
                            dataTable = itemManager.GetDataTable(selectField, parameters, sort);
                            // Table is renamed for the same reason as in the other overloads.
                            dataTable.TableName = tPlaceAreaEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 取分页数据列表。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="recordCount">总记录数。</param>
        /// <param name="sort">排序。</param>
        /// <param name="pageIndex">页索引。</param>
        /// <param name="pageSize">页大小。</param>
        /// <param name="selectField">选择的列。</param>
        /// <param name="whereSql">查询条件。</param>
        /// <param name="group">分组。</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Debug timing starts before the log line, as in the other methods.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The log records the page index but not the page size or group clause.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Unlike the GetDataTable overloads, a null or empty sort is not replaced here and
            // reaches DbLogic as given.
            DataTable dataTable = new DataTable(tPlaceAreaEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);

                            // Paging bypasses the manager and calls DbLogic with the table name
                            // and the Id column as its key-column argument. recordCount is an out
                            // parameter and is assigned only by this call, which compiles because
                            // every path that skips it ends in a throw.
                            dataTable = DbLogic.GetDataTableByPage(helper, out recordCount, tPlaceAreaEntity.TableName, tPlaceAreaEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The name is reset here as well, so paged and unpaged results carry
                            // the same table name.
                            dataTable.TableName = tPlaceAreaEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }
        #endregion

        #region public tPlaceAreaEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取实体。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="id">Id。</param>
        /// <returns></returns>
        public tPlaceAreaEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // The local shares its name with the entity type; it holds whatever the manager's
            // GetEntity returns and is returned unchanged.
            tPlaceAreaEntity tPlaceAreaEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Read access is audited before the lookup runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);

                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // The id string is passed to the manager as received, with no
                            // conversion or validation here.
                            tPlaceAreaEntity = itemManager.GetEntity(id);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returned only after both connections have closed.
            return tPlaceAreaEntity;
        }
        #endregion

        #region public tPlaceAreaEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取实体。
        /// </summary>
        /// <param name="userInfo">基础用户信息。</param>
        /// <param name="code">编号。</param>
        /// <returns></returns>
        public tPlaceAreaEntity GetEntityByCode(BaseUserInfo userInfo,string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The code value is logged before any lookup, so every attempt appears in the text log
            // even if it fails.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            tPlaceAreaEntity tPlaceAreaEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit label marks this as a lookup by code rather than by Id.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);

                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // Same flow as GetEntity, but the manager looks the row up by its code
                            // column.
                            tPlaceAreaEntity = itemManager.GetEntityByCode(code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return tPlaceAreaEntity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo,string code)
        /// <summary>
        /// 按编号取Id。
        /// </summary>
        /// <param name="userInfo">基础用户信息。</param>
        /// <param name="code">编号。</param>
        /// <returns></returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Declared without a value; the return below is legal because the only normal path
            // assigns it inside the inner try.
            string propertyValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Access is audited before the lookup runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // Builds the one-pair condition (FieldCode, code) and asks for the Id
                            // column of the match. Example: code "A01" becomes the condition Code
                            // = "A01", and the returned string is that row's Id as text.
                            propertyValue = itemManager.GetProperty(new KeyValuePair<string, object>(tPlaceAreaEntity.FieldCode, code), tPlaceAreaEntity.FieldId);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Whatever string the manager returned, passed through without checking.
            return propertyValue;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo,string code)
        /// <summary>
        /// 按编号取名称。
        /// </summary>
        /// <param name="userInfo">基础用户信息。</param>
        /// <param name="code">编号。</param>
        /// <returns></returns>
        public string GetNameByCode(BaseUserInfo userInfo,string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The log names the method and the code being looked up, separate from the audit entry
            // written below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string propertyValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the lookup, like the other reads.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);

                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // Same condition on the code column as GetIdByCode, but the name
                            // column is read instead of Id.
                            propertyValue = itemManager.GetProperty(new KeyValuePair<string, object>(tPlaceAreaEntity.FieldCode, code), tPlaceAreaEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return propertyValue;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo,string Id)
        /// <summary>
        /// 按Id取名称。
        /// </summary>
        /// <param name="userInfo">基础用户信息。</param>
        /// <param name="Id">Id.</param>
        /// <returns></returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The Id is written to the text log before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string propertyValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit label is recorded before the lookup runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);

                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // The condition is on the Id column and the name column is returned;
                            // the Id is passed as an object inside the pair.
                            propertyValue = itemManager.GetProperty(new KeyValuePair<string, object>(tPlaceAreaEntity.FieldId, Id), tPlaceAreaEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return propertyValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo,string id, string targetField)
        /// <summary>
        /// 获取属性。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="id">Id。</param>
        /// <param name="targetField">属性列。</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // targetField is any column name the caller chooses; it is logged and then passed on
            // unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string propertyValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // Generic form of the name and Id lookups: condition Id = id, result
                            // read from targetField.
                            propertyValue = itemManager.GetProperty(new KeyValuePair<string, object>(tPlaceAreaEntity.FieldId, id), targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return propertyValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo,KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 取属性。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="parameter">条件。</param>
        /// <param name="targetField">属性列。</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() throws NullReferenceException for a null value, so a null
            // condition value fails in this log line before either database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string propertyValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Access is audited before the query, as with the other reads.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // The caller's condition pair goes to the manager unchanged, so any
                            // column can be matched.
                            propertyValue = itemManager.GetProperty(parameter, targetField);

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return propertyValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo,List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 取属性。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="parameters">条件。</param>
        /// <param name="targetField">属性列。</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The condition list is rendered by ConvertUtil for the log; the list itself reaches
            // the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string propertyValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // The manager combines the pairs into one condition and returns a
                            // single value of targetField.
                            propertyValue = itemManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return propertyValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo,string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="id">Id。</param>
        /// <param name="parameters">更新值。</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The whole update set is written to the text log before anything changes.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Stays 0 unless the manager's update returns a count.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry at open time here; for writes the entry is added after the
                    // update so it can carry the change description.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // The change description is built before SetProperty, while the row
                            // still holds its old values, so anything GetUpdateLog reads from the
                            // table reflects the state before this call.
                            string updateLog = itemManager.GetUpdateLog(id, parameters);
                            // result is the manager's return value for the update of this one Id.
                            result = itemManager.SetProperty(id, parameters);
                            // Audited only after the update succeeded; if the update throws, the
                            // only record is the exception log.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="whereParameter">条件。</param>
        /// <param name="parameters">更新值。</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both the condition and the new values go into the text log through ConvertUtil
            // before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // Resolves the condition to one Id first; only the row whose Id
                            // GetProperty returns is updated, even if the condition would match
                            // several. Example: whereParameter (Code, "A01") gives that row's Id,
                            // which then drives the update.
                            string id = itemManager.GetProperty(whereParameter, tPlaceAreaEntity.FieldId);
                            // The change description is taken for the resolved Id before the
                            // write, so it sees that row's pre-update state.
                            string updateLog = itemManager.GetUpdateLog(id, parameters);
                            // The update itself is keyed by Id, not by the original condition.
                            result = itemManager.SetProperty(id, parameters);
                            // The audit text records the resolved Id, so the log shows which
                            // single row the condition mapped to.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="whereParameters">条件。</param>
        /// <param name="parameters">更新值。</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The conditions and new values are logged as text before any row is read or written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // Every Id matching the condition list is fetched first; each is then
                            // described, updated and audited one at a time.
                            string[] ids = itemManager.GetProperties(whereParameters, tPlaceAreaEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = itemManager.GetUpdateLog(id, parameters);
                                // Counts add up across rows: three matching Ids each updating one
                                // row give 3, and with no matches the loop is skipped and 0 is
                                // returned.
                                result += itemManager.SetProperty(id, parameters);
                                // This loop runs without a transaction, so if a later row throws,
                                // rows already updated stay written and their audit entries
                                // remain.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置属性。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="name">条件列。</param>
        /// <param name="values">条件值。</param>
        /// <param name="parameter">更新值。</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // object[] values are joined for the log; a null array throws ArgumentNullException
            // before anything opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The transaction covers only the business connection; audit entries
                            // written inside the loop use the user-center connection and are not
                            // undone by a rollback.
                            helper.BeginTransaction();
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // Rows are selected by matching the name column against any of the
                            // values, and their Ids drive the update loop.
                            string[] ids = itemManager.GetProperties(name, values, tPlaceAreaEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = itemManager.GetUpdateLog(id, parameter);
                                // The single parameter overload of the manager's SetProperty is
                                // used here; counts accumulate across the Ids.
                                result += itemManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after every Id has been updated, so the batch
                            // succeeds or rolls back as a whole on the business side.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back every row updated so far in this call before the
                            // exception is logged and rethrown.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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

        #region public int SetProperty(BaseUserInfo userInfo,string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="name">条件列。</param>
        /// <param name="values">条件值。</param>
        /// <param name="parameters">更新值。</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Same logging as the single-pair overload, but the whole parameter list is rendered
            // by ConvertUtil.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The transaction starts before the Id lookup, so the lookup and all
                            // updates share it.
                            helper.BeginTransaction();
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            string[] ids = null;
                            // A name equal to "id" in any letter case, such as "ID", skips the
                            // lookup and converts the values straight to Ids; any other column is
                            // resolved to Ids first. Example: values {5, "7", null} become ids
                            // {"5", "7", null}, and the null entry is still passed on. A null name
                            // throws NullReferenceException here, inside the transaction.
                            if (name.ToLower() != "id")
                                ids = itemManager.GetProperties(name, values, tPlaceAreaEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each Id gets its own before-image, update and audit entry, and the
                            // counts are summed into result.
                            foreach (string id in ids)
                            {
                                string updateLog = itemManager.GetUpdateLog(id, parameters);
                                result += itemManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit follows the whole loop; any failure in it goes to the
                            // rollback below instead.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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

        #region public int SetBatchProperties(BaseUserInfo userInfo,string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 批量更新属性。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="ids">Id数组。</param>
        /// <param name="updateField">更新列。</param>
        /// <param name="updateValues">更新值数组。</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both arrays are joined into the log before their lengths are checked, so a null
            // array fails here with ArgumentNullException.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // An opening audit entry is written before any row changes, followed later by
                    // one entry per updated row.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);

                            // Ids and values are paired by position, so the arrays must have equal
                            // length. The check runs before BeginTransaction, so a mismatch
                            // changes no row. The exception is logged here and again by both catch
                            // blocks as it propagates.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                                throw exception;
                            }

                            // The transaction starts only after the length check has passed.
                            helper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids. Example: ids
                            // {"1","2"} with values {"X","Y"} set row 1's updateField to X and row
                            // 2's to Y.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The single-pair before-image is taken per row before its update,
                                // using the value paired with that Id.
                                string updateLog = itemManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += itemManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                i++;
                            }
                            // Commit happens once after every pair has been applied.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes all rows set in this call; the per-row audit entries already
                            // written on the user-center side stay.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 批量更新属性 By Code。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="codes">Id数组。</param>
        /// <param name="updateField">更新列。</param>
        /// <param name="updateValues">更新值数组。</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Codes and values are both joined into the log text before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);

                            // Unlike SetBatchProperties, no opening audit entry is written and no
                            // length check is done before the transaction starts.
                            helper.BeginTransaction();
                            // Codes and values are paired by position. A values array shorter than
                            // codes throws IndexOutOfRangeException once i passes its end, rolling
                            // back rows already set; extra values are ignored.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The update goes through the manager's condition-pair overload
                                // keyed by the code column, so there is no Id lookup and no
                                // before-image; the counts are summed.
                                result += itemManager.SetProperty(new KeyValuePair<string, object>(tPlaceAreaEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text records the code, the field and the new value,
                                // since no change description was computed.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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

        #region public string[] GetProperties(BaseUserInfo userInfo,string fieldName, string[] values, string targetField)
        /// <summary>
        /// 取多属性。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="fieldName">条件列。</param>
        /// <param name="values">条件数组。</param>
        /// <param name="targetField">目标列。</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // fieldName is matched against any of the values; the log shows it as an IN list.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] targetValues;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);

                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // Returns the target column for every row whose fieldName matches one
                            // of the values; the array comes straight from the manager.
                            targetValues = itemManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return targetValues;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo,List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 取多属性。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="whereParameters">条件。</param>
        /// <param name="targetField">目标列。</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The condition list is rendered by ConvertUtil for the log before any connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] targetValues;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);

                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // Same as the single-column form, but rows are chosen by the list of
                            // condition pairs.
                            targetValues = itemManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return targetValues;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo,tPlaceAreaEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="entity">实体。</param>
        /// <param name="statusCode">状态码。</param>
        /// <param name="statusMessage">状态信息。</param>
        public string Add(BaseUserInfo userInfo, tPlaceAreaEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // statusCode is cleared up front; statusMessage is left unassigned, which the compiler
            // accepts because every path that returns sets it.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);

                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // AddEntity's string result is returned to the caller and recorded in
                            // the audit as the new row's Id.
                            result = itemManager.AddEntity(entity);
                            // Once AddEntity returns, the status is OKAdd; failures surface as
                            // exceptions rather than another status code.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text for the status code comes from the manager.
                            statusMessage = itemManager.GetStateMessage(statusCode);
                            // Audited only after the insert succeeded, carrying the returned Id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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

        #region public int Update(BaseUserInfo userInfo,tPlaceAreaEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="entity">实体。</param>
        /// <param name="statusCode">状态码。</param>
        /// <param name="statusMessage">状态信息。</param>
        public int Update(BaseUserInfo userInfo, tPlaceAreaEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int result = 0;
            statusCode = string.Empty;
            // Kept outside the try so the description can be built before the update and used
            // after it.
            string updateLog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);

                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // The change description is taken from the entity before UpdateEntity
                            // runs, while the stored row still has its old values.
                            updateLog = itemManager.GetUpdateLog(entity);

                            // result is the manager's return value for updating this one entity.
                            result = itemManager.UpdateEntity(entity);
                            // After a normal update the status is OKUpdate; failures are reported
                            // by throwing.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = itemManager.GetStateMessage(statusCode);
                            // The audit combines the entity's Id with the description captured
                            // before the write.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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

        #region public int SetDeleted(BaseUserInfo userInfo,string id)
        /// <summary>
        /// 置删除状态。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="id">Id。</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the change, so an entry exists even if marking the row later
                    // fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);

                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // Calls the manager's Id-based SetDeleted with false as its second
                            // argument; its return value becomes result.
                            result = itemManager.SetDeleted(id, false);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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

        #region public int SetDeleted(BaseUserInfo userInfo,KeyValuePair<string, object> parameter)
        /// <summary>
        /// 置删除状态。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="parameter">参数.</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() throws NullReferenceException for a null value, before
            // any database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry repeats the condition text and is written before the change
                    // is made.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // The condition pair goes to the manager unchanged, so any column can
                            // select the rows to mark.
                            result = itemManager.SetDeleted(parameter);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 置删除状态。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="parameters">参数.</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The condition list is audited before the change, in the same text form as
                    // the log line.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // Calls the list-based SetDeleted with false as its second argument;
                            // the conditions are passed unchanged.
                            result = itemManager.SetDeleted(parameters, false);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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

        #region public int SetDeletedByCode(BaseUserInfo userInfo,string code)
        /// <summary>
        /// 置删除状态 By Code。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="code">编号。</param>
        /// <returns></returns>
        public int SetDeletedByCode(BaseUserInfo userInfo,string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The code is logged before the connections open.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // Marks rows selected by the code column through the manager's
                            // condition-pair overload.
                            result = itemManager.SetDeleted(new KeyValuePair<string, object>(tPlaceAreaEntity.FieldCode, code));
                            // Unlike the other SetDeleted methods, this one audits after the
                            // change, so a failed update leaves only the exception log.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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

        #region public string BatchAdd(BaseUserInfo userInfo,tPlaceAreaEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="entities">实体。</param>
        /// <param name="statusCode">状态码。</param>
        /// <param name="statusMessage">状态信息。</param>
        public string BatchAdd(BaseUserInfo userInfo, tPlaceAreaEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            // Starts empty, so a call with an empty array returns string.Empty.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The transaction begins before the manager is created, so every
                            // insert in the loop shares it.
                            helper.BeginTransaction();
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            foreach (tPlaceAreaEntity entity in entities)
                            {
                                // result is overwritten on each pass, so the method returns only
                                // the last entity's result; an empty array skips the loop yet
                                // still reports OKAdd.
                                result = itemManager.AddEntity(entity);
                                // One audit entry per inserted entity, each carrying that insert's
                                // result.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = itemManager.GetStateMessage(statusCode);
                            // Commit comes after the status is set; if commit throws, the catch
                            // rolls back and the caller sees only the exception.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back every insert from this call; audit entries already
                            // written on the user-center connection remain.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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

        #region public int BatchUpdate(BaseUserInfo userInfo,tPlaceAreaEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新。
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="entities">实体。</param>
        /// <param name="statusCode">状态码。</param>
        /// <param name="statusMessage">状态信息。</param>
        public int BatchUpdate(BaseUserInfo userInfo, tPlaceAreaEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // All updates in the loop share this transaction on the business
                            // connection.
                            helper.BeginTransaction();
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            foreach (tPlaceAreaEntity entity in entities)
                            {
                                // Each entity's description is captured before its own update,
                                // while its row still holds the old values.
                                string updateLog = itemManager.GetUpdateLog(entity);
                                // Counts are summed, so two entities each updating one row give 2,
                                // and an empty array gives 0.
                                result += itemManager.UpdateEntity(entity);
                                // The audit entry pairs the entity's Id with the description taken
                                // before the write.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = itemManager.GetStateMessage(statusCode);
                            // Commit comes only after every entity is updated and the status is
                            // set.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量设置删除标志.
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="ids">Id数组。</param>
        /// <returns></returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The Ids are joined into the log; a null array throws ArgumentNullException before
            // either connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited with the full Id list before anything is marked.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // The transaction starts after the manager is created and wraps only
                            // the single SetDeleted call.
                            helper.BeginTransaction();
                            // One manager call marks all Ids, with false as its second argument,
                            // and its return value is returned unchanged.
                            result = itemManager.SetDeleted(ids, false);
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量设置删除标志 By Codes.
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="codes">编号数组。</param>
        /// <returns></returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int result = 0;
            // Declared outside the using blocks, though it is only read inside them.
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tPlaceAreaManager itemManager = new tPlaceAreaManager(helper, userInfo);
                            // Codes are turned into Ids through the code column before
                            // BeginTransaction, so the lookup runs outside the transaction.
                            ids = itemManager.GetProperties(tPlaceAreaEntity.FieldCode, codes, tPlaceAreaEntity.FieldId);
                            helper.BeginTransaction();
                            // The resolved Ids are marked in one manager call inside the
                            // transaction.
                            result = itemManager.SetDeleted(ids, false);
                            helper.CommitTransaction();
                            // Audited after commit and listing the resolved Ids rather than the
                            // codes, so a failed commit or update leaves no audit entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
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
        /// 删除一个区域实体信息.
        /// </summary>
        /// <param name="userInfo">基本用户信息。</param>
        /// <param name="tPlaceAreaEntity">区域实体对象集</param>
        /// <returns></returns>
        public int DeleteNew(BaseUserInfo userInfo, tPlaceAreaEntity tPlaceAreaEntity)
        {
            // Set to 1 only after both statements commit; any failure throws instead of returning.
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
                            // One transaction spans the area update and the seat update so they
                            // take effect together.
                            businessDbHelper.BeginTransaction();
                            // Sets DeletionStateCode to 1 on the area row itself. The Id is sent
                            // as a provider parameter, and GetParameter supplies the placeholder
                            // text in the form used by the business database type.
                            businessDbHelper.ExecuteNonQuery("update tPlaceArea set DeletionStateCode=1 where id= " + businessDbHelper.GetParameter("Id"), new IDbDataParameter[] { businessDbHelper.MakeParameter("Id", tPlaceAreaEntity.Id) });
                            // Then sets DeletionStateCode to 1 on that area's seat rows, matched
                            // by both the entity's PlaceID and its Id as PlaceAreaID. Example: an
                            // area with Id 12 in place 3 marks seats where PlaceID = 3 and
                            // PlaceAreaID = 12.
                            businessDbHelper.ExecuteNonQuery("update tPlaceAreaSeat set DeletionStateCode=1 where PlaceID=" + businessDbHelper.GetParameter("PlaceID") + " and PlaceAreaID= " + businessDbHelper.GetParameter("PlaceAreaID"), new IDbDataParameter[] { businessDbHelper.MakeParameter("PlaceID", tPlaceAreaEntity.PlaceID), businessDbHelper.MakeParameter("PlaceAreaID", tPlaceAreaEntity.Id) });
                            // Committing here makes both updates permanent together; if the seat
                            // update throws, the area update is rolled back too.
                            businessDbHelper.CommitTransaction();
                            // The value is fixed at 1 and does not reflect how many rows either
                            // statement changed, so an Id with no matching row still returns 1.
                            result = 1;

                        }
                        catch (Exception exception)
                        {
                            // Rolls back both updates; unlike the other methods, nothing is
                            // written to the exception log before the rethrow.
                            businessDbHelper.RollbackTransaction();
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }

                }
                catch (Exception exception)
                {
                    // Rethrown without logging; this method also writes no text log and no audit
                    // entry and starts no debug timer.
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Reached only when both updates committed, so the returned value is always 1.
            return result;
        }
        #endregion
    }
}
