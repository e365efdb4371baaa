using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;
using Newtonsoft.Json;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 部门
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class deptService : MarshalByRefObject, IdeptService, IdeptServiceAuto
    {
        /// <summary>
        /// Passed as the service name to the BaseLogManager.Instance.Add calls, so the audit
        /// entries written by this class carry it; most of the WriteLog lines also embed it.
        /// </summary>
        private string serviceName = "dept";

        /// <summary>
        /// Read from BaseSystemInfo when each instance is constructed. Because the field is
        /// readonly and set at that point, a later change to BaseSystemInfo.UserCenterDbConnection
        /// reaches only instances created afterwards. Every method opens its user-center helper
        /// with this string.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// Captured the same way as the user-center string. This is the connection the inner helper
        /// opens, and the deptManager and DbLogic calls work against it.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Does no setup of its own; the two connection strings come from the field initializers,
        /// which run before this body.
        /// </summary>
        public deptService()
        {
        }

        #region = DataTable GetDataTable(userInfo, fieldName, values)
        /// <summary>
        /// 按条件获取数据表 string[]
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Passes fieldName and values to deptManager.GetDataTable with
            // deptEntity.FieldSortCode as the sort, so this overload offers the caller no choice
            // of order. The integer from StartDebug is handed back to EndDebug at the end;
            // EndDebug is reached only when no exception escapes the using block.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Building this line calls string.Join on values, so a null array throws here, before
            // any connection is opened; userInfo must be non-null as well, because RealName is
            // read.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：*，" + "条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Placeholder only. On success it is replaced by the manager's table, and on failure
            // the method throws, so this instance is never returned.
            DataTable dt = new DataTable(deptEntity.TableName);
            // The user-center helper is created and opened first and closed last, which keeps it
            // open while the inner catch block uses it to log exceptions from the business work.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // If this Open fails, control goes straight to the outer catch and the
                    // business database is never touched.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // For reads the audit entry is written before the business query runs, so a
                    // lookup is recorded even when the query then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // DbHelperFactory picks this helper by BaseSystemInfo.BusinessDbType, which is
                    // configured apart from the user-center type, so the two databases may be of
                    // different kinds.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // A new deptManager is built for every call on the open business
                            // helper and the caller's userInfo; no manager is kept between calls.
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            dt = manager.GetDataTable(fieldName, values, deptEntity.FieldSortCode);
                            // Reassigned after the call so the returned table always carries
                            // deptEntity.TableName, whatever name the manager gave it. A DataTable
                            // needs a non-empty TableName to be written as XML, which is how it
                            // travels back through the service.
                            dt.TableName = deptEntity.TableName;
                        }
                        catch (Exception Ex)
                        {
                            // Logs through the user-center helper, which is still open at this
                            // point, then rethrows. The finally below still closes the business
                            // helper.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            // Runs on both success and failure, before the using block disposes
                            // the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    // Catches failures from opening the user-center connection or writing the
                    // audit entry, and also exceptions rethrown from the inner block; each is
                    // logged and rethrown.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    // Closed only after the inner block has finished, including any exception
                    // logging it did.
                    userCenterDbHelper.Close();
                }
            }

            // Skipped when an exception propagates, so timings are recorded only for calls that
            // complete.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region = DataTable GetDataTable(userInfo, selectField, whereSql, sort)
        /// <summary>
        /// 按条件获取数据表
        /// 说明：按排序码排序
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回的字段，空格分隔</param>
        /// <param name="whereSql">自定义条件，例如“where departmentCode = @departmentCode order by sortcode”</param>
        /// <param name="sort">排序字段</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Defaults the sort and then passes selectField, whereSql and sort to
            // deptManager.GetDataTable unchanged. A null selectField or whereSql is passed on as
            // null, so its meaning is settled by the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // Both null and empty fall back to deptEntity.FieldSortCode. For example, sort = ""
            // becomes the sort-code field, while a non-empty value such as "Name desc" is kept
            // exactly as given.
            if (string.IsNullOrEmpty(sort)) { sort = deptEntity.FieldSortCode; }
            DataTable dt = new DataTable(deptEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The label "获取数据表02" tells this overload apart from the other two in the
                    // audit log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // The returned table replaces the placeholder created above; on
                            // failure the placeholder is never returned because the method throws.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = deptEntity.TableName;
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameters">条件参数</param>
        /// <param name="selectField">返回的列名</param>
        /// <param name="sort">排序字段</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string selectField = null, string sort = null)
        {
            // Same flow as the whereSql overload, but the filter arrives as key/value pairs.
            // ConvertUtil.ParametersToString renders them only for the text log line; the pairs
            // themselves go to the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the other overload: a null or empty sort becomes the sort-code
            // column.
            if (string.IsNullOrEmpty(sort)) { sort = deptEntity.FieldSortCode; }
            DataTable dt = new DataTable(deptEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // The manager's overload takes selectField first and the pair list
                            // second, which is not this method's parameter order; the call must
                            // follow the manager's order.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = deptEntity.TableName;
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region = DataTable GetDataTableByPage(userInfo, recordCount...)
        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Uses the static DbLogic.GetDataTableByPage instead of a deptManager. It passes the
            // table name and deptEntity.FieldId together with the caller's sort, page index, page
            // size, column list, filter and group clause.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the text log; pageSize and group are not.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(deptEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the page query, as in the other read
                    // methods.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // sort is passed exactly as given: unlike the GetDataTable overloads,
                            // an empty sort is not replaced by the sort-code column. recordCount
                            // is an out parameter assigned only by this call, so the method can
                            // return normally only after this call succeeds.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, deptEntity.TableName, deptEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed as in the GetDataTable overloads, so a paged table and a
                            // full table carry the same name.
                            dt.TableName = deptEntity.TableName;
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region ---获取数据库对象相关 GetEntity...---

        #region = deptEntity GetEntity(userInfo, id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <returns>deptEntity</returns>
        public deptEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one department by Id through deptManager.GetEntity and returns whatever that
            // call returns.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "取实体01，获取实体 Id：" + id);
            // Starts as null and is overwritten only by the manager call; every other path throws.
            deptEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // A null result from the manager is passed straight to the caller;
                            // nothing here turns a missing row into an exception.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region = deptEntity GetEntityByCode(userInfo, code)
        /// <summary>
        /// 根据Code，获取实体
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public deptEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same shape as GetEntity, but the row is found by its code value through
            // deptManager.GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetEntityByCode，获取实体 Code：" + code);
            deptEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit label here differs from the method name written to the text log
                    // above, so the two logs are searched by different strings.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // As with GetEntity, the manager's result, null or not, is returned
                            // unchanged.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion
        #endregion

        #region ---获取属性相关 GetProperty...---

        #region >> GetIdByCode(userInfo, code)
        /// <summary>
        /// 通过Code获取Id
        /// </summary>
        /// <summary>
        /// 根据Code字段的值，获取Id值
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Turns a code into an Id: it builds a single FieldCode = code condition and asks the
            // manager's condition-based GetProperty for the FieldId column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
            // Replaced by the manager's return value on success; the empty string is never
            // returned on a failure path, since those throw.
            string strReturn=string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // This is the same kind of call SetProperty02 makes to turn its
                            // condition into an Id: one key/value pair plus a target column.
                            strReturn = manager.GetProperty(new KeyValuePair<string, object>(deptEntity.FieldCode, code), deptEntity.FieldId);
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }
        #endregion

        #region >> GetProperty(userInfo...)
        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <returns>string</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads the column named by targetField from the row whose FieldId equals id. It does
            // this by wrapping id in a KeyValuePair and calling the manager's condition-based
            // GetProperty.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string strReturn = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // targetField is passed through as given; no check is made here that
                            // it names a real column.
                            strReturn = manager.GetProperty(new KeyValuePair<string, object>(deptEntity.FieldId, id), targetField);;
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <returns>string</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Passes the caller's single condition unchanged to the manager and returns the value
            // of targetField.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called to build this line, so a null Value throws
            // NullReferenceException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string strReturn = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // Returns one string even if the condition could match several rows;
                            // which value is chosen is up to the manager.
                            strReturn = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <returns>string</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Multi-condition form. The pair list goes to the manager and a single string comes
            // back, unlike GetProperties02, which takes the same kind of list and returns an
            // array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string strReturn = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the read, so it exists even if the read
                    // fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            strReturn = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }
        #endregion

        #endregion

        #region ---设置属性相关 SetProperty...---

        #region >> SetProperty(userInfo, id, parameters)
        /// <summary>
        /// 根据Id设置属性值
        /// </summary>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, Object>> parameters)
        {
            // Updates the given columns of one row by Id. Unlike the read methods, no audit entry
            // is written up front; one is written only after the update succeeds, and it carries
            // the change log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless SetProperty returns; a failing update throws rather than returning 0.
            int affected = 0;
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
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // The change log is built before SetProperty runs, so any current
                            // values it reads come from the row as it was before this update.
                            string changeLog = manager.GetUpdateLog(id, parameters);
                            // No transaction is opened here. The single update stands on its own,
                            // and affected is whatever count the manager returns.
                            affected = manager.SetProperty(id, parameters);
                            // Because this follows the update, an update that throws leaves no
                            // audit entry from this line, only the exception log.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + changeLog);
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affected;
        }
        #endregion

        #region >> SetProperty(userInfo, whereParameter, parameters)
        /// <summary>
        /// 根据条件设置多属性值
        /// </summary>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, Object> whereParameter, List<KeyValuePair<string, Object>> parameters)
        {
            // Turns the one condition into a single Id through GetProperty on FieldId, then
            // updates that Id exactly as SetProperty01 does. If several rows match, only the one
            // Id GetProperty returns is updated; SetProperty03 updates every match.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString is used here with a single pair; the list overload
            // appears in SetProperty03.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int affected = 0;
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
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // The lookup and the update run as separate statements with no
                            // transaction around them.
                            string id = manager.GetProperty(whereParameter, deptEntity.FieldId);
                            string changeLog = manager.GetUpdateLog(id, parameters);
                            affected = manager.SetProperty(id, parameters);
                            // The audit entry names the resolved Id, not the caller's condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + changeLog);
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affected;
        }

        /// <summary>
        /// 根据条件设置多属性值
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="whereParameters"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, List<KeyValuePair<string, Object>> parameters)
        {
            // Collects the Ids matching whereParameters through GetProperties and updates each one
            // with the same parameters, adding up the per-row counts. For example, three matching
            // Ids that each report 1 give affected = 3.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int affected = 0;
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
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // An empty result means the loop does nothing: affected stays 0 and no
                            // audit entry is written.
                            string[] ids = manager.GetProperties(whereParameters, deptEntity.FieldId);
                            // No transaction wraps this loop. If the update of one Id throws, rows
                            // updated earlier in the loop keep their new values; SetProperty04 and
                            // SetProperty05 behave differently here.
                            foreach (string id in ids)
                            {
                                string changeLog = manager.GetUpdateLog(id, parameters);
                                affected += manager.SetProperty(id, parameters);
                                // One audit entry is written per Id, each with that row's own
                                // change log.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + changeLog);
                            }
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affected;
        }

        /// <summary>
        /// 根据条件设置多属性值
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, Object> parameter)
        {
            // Finds the Ids of rows whose column name matches the given values, then sets the
            // single parameter on each one. All of this happens inside one business-database
            // transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over the object[] values calls ToString on each element, printing null
            // elements as empty; a null array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int affected = 0;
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
                            // The transaction begins right after the business connection opens, so
                            // the Id lookup and every update run inside it and commit or roll back
                            // together.
                            dbHelper.BeginTransaction();
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            string[] ids = manager.GetProperties(name, values, deptEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // This is the single-pair GetUpdateLog, matching the single pair
                                // passed to SetProperty on the next line.
                                string changeLog = manager.GetUpdateLog(id, parameter);
                                affected += manager.SetProperty(id, parameter);
                                // Audit entries go through the user-center helper, which is
                                // outside the business transaction. If a later update fails and
                                // the transaction rolls back, entries already written for earlier
                                // Ids remain.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + changeLog);
                            }
                            // Reached only if every update in the loop returned without throwing.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception Ex)
                        {
                            // Undoes the lookup and updates on the business database before the
                            // exception is logged and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affected;
        }

        /// <summary>
        /// 根据条件设置多属性值
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, Object>> parameters)
        {
            // Like SetProperty04, but it sets a list of columns, and it skips the lookup when name
            // is "id": the values are then taken as the Ids themselves.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int affected = 0;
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
                            // As in SetProperty04, the transaction covers both how the Ids are
                            // obtained and every update.
                            dbHelper.BeginTransaction();
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            string[] ids = null;
                            // name is lower-cased under the current culture before the comparison,
                            // so differently cased spellings such as "Id" normally take the direct
                            // branch. A null name throws NullReferenceException, which the catch
                            // below rolls back.
                            if (name.ToLower() != "id")
                            {
                                ids = manager.GetProperties(name, values, deptEntity.FieldId);
                            }
                            else
                            {
                                // Each value becomes its ToString text and a null value stays
                                // null, with no check that the row exists. For example, values
                                // {12, "A7", null} give ids {"12", "A7", null}.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Every Id, whether looked up or given directly, is updated with the
                            // same parameter list, and the counts are summed into affected.
                            foreach (string id in ids)
                            {
                                string changeLog = manager.GetUpdateLog(id, parameters);
                                affected += manager.SetProperty(id, parameters);
                                // As in SetProperty04, these audit entries stay even if the
                                // transaction is later rolled back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + changeLog);
                            }
                            // Commits only once every Id has been updated.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception Ex)
                        {
                            // Rolls back all the updates made in this call before logging and
                            // rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affected;
        }

        /// <summary>
        /// 更新数据：通过Id批量对应更新多个属性和值
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id"></param>
        /// <param name="updateField"></param>
        /// <param name="updateValues"></param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids with updateValues by position and sets updateField on each row to its own
            // value, all inside one transaction. For example, ids {"a","b"} with updateValues
            // {"x","y"} set row a's field to x and row b's to y.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log, so a null in either argument throws here, before
            // any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetBatchProperties" + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int affected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // This start marker is written before the length check and before any update,
                    // so it appears even when the check below fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // Checked before the transaction begins. With 2 ids and 3 values, the
                            // exception is logged and thrown and no row is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw (ex);
                            }
                            // Begins only after the length check has passed.
                            dbHelper.BeginTransaction();
                            // t walks updateValues in step with the foreach over ids. It must
                            // advance exactly once per pass, at the end, or values would land on
                            // the wrong Ids.
                            int t = 0;
                            foreach (string id in ids)
                            {
                                // The same pair is built for the change log and for the update, so
                                // both describe the same field and value.
                                string changeLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[t]));
                                affected += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[t]));
                                // Each entry carries that Id's change log, taken before its
                                // update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + changeLog);
                                t++;
                            }
                            // Commits all the paired updates together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception Ex)
                        {
                            // Rolls back every paired update made so far before logging and
                            // rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affected;
        }

        /// <summary>
        /// 更新数据：通过Id批量对应更新多个属性和值
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id"></param>
        /// <param name="updateField"></param>
        /// <param name="updateValues"></param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Uses the same position pairing as SetBatchProperties, but each row is addressed by
            // its code through the manager's condition-based SetProperty rather than by Id. No
            // change log is built; the audit entry records the code, the field and the new value
            // instead.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int affected = 0;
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
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // The transaction begins after the manager is created and covers every
                            // per-code update.
                            dbHelper.BeginTransaction();

                            // There is no length check here. updateValues is indexed by t, so it
                            // must hold at least as many items as codes. A shorter array throws
                            // IndexOutOfRangeException inside the transaction, which is then
                            // rolled back; extra values are simply not read.
                            int t = 0;
                            foreach (string code in codes)
                            {
                                // Both the code condition and the new value travel as key/value
                                // pairs, and affected adds up the count returned for each code.
                                affected += manager.SetProperty(new KeyValuePair<string, object>(deptEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[t]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[t]);
                                t++;
                            }
                            // Commits only after every code has been processed.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception Ex)
                        {
                            // Rolls back the per-code updates made so far before logging and
                            // rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affected;
        }
        #endregion

        #endregion

        #region ---多属性处理相关 ...Properties ---

        #region >> GetProperties(userInfo, fieldName, values, targetField)
        /// <summary>
        /// 根据条件获取多个属性值
        /// 说明：多个值之间用半角逗号分隔
        /// </summary>
        /// <returns>string[]</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values for rows matched by fieldName and values, as one
            // array taken straight from the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Declared without a value. The compiler accepts this because every path that reaches
            // the return has assigned it, and every other path throws.
            string[] resultValues;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the read, as in the other read methods.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            resultValues = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return resultValues;
        }
        #endregion

        /// <summary>
        /// 根据条件获取多个属性值
        /// </summary>
        /// <returns>string[]</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, string targetField)
        {
            // Takes a list of key/value conditions instead of one column and a value list. It
            // calls the same manager method that SetProperty03 uses to find its Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Assigned only by the manager call; any failure leaves the method by throwing, so it
            // is never read unassigned.
            string[] resultValues;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            resultValues = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return resultValues;
        }

        #endregion

        #region ---新增/修改相关 Add/Edit...---

        #region = string Add(userInfo, entity, out statusCode, out statusMessage)
        /// <summary>
        /// 新增
        /// </summary>
        /// <returns>Id</returns>
        public string Add(BaseUserInfo userInfo, deptEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity through deptManager.AddEntity, returns the new Id, and reports
            // success through statusCode and statusMessage. No transaction is used, and the audit
            // entry recording the new Id is written after the insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "Add");
            string newId = string.Empty;
            // statusCode is cleared first. statusMessage is assigned only after AddEntity returns,
            // which the compiler allows because every path that skips it ends in a throw.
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
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            newId = manager.AddEntity(entity);
                            // The code is the name of StatusCode.OKAdd as text, and the manager
                            // looks up the message from that text.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Written only after a successful insert, so the entry always holds
                            // the Id that AddEntity returned.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + newId + ")");
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return newId;
        }
        #endregion

        #region = int Update(userInfo, entity, out statusCode, out statusMessage)
        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        public int Update(BaseUserInfo userInfo, deptEntity entity, out string statusCode, out string statusMessage)
      {
            // Builds the change log, updates the entity, then sets the OKUpdate status and writes
            // an audit entry with the entity's Id and the change log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "Update");
            int affected = 0;
            statusCode = string.Empty;
            // Declared outside the using blocks but only filled and read inside the inner try.
            string changeLog = string.Empty;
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
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // Taken before UpdateEntity so that any values read from the stored
                            // row reflect its state before this update.
                            changeLog = manager.GetUpdateLog(entity);
                            // affected is the count the manager returns; no transaction wraps the
                            // update.
                            affected = manager.UpdateEntity(entity);
                            // Set only after UpdateEntity returns, so OKUpdate is never reported
                            // for an update that threw.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + changeLog);
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affected;
        }
        #endregion

        #endregion

        #region ---设置删除标志相关 SetDelete...---

        #region = int SetDeleted(userInfo, id)
        /// <summary>
        /// 通过Id设置删除标志 1 Deleted
        /// </summary> 
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row deleted by Id through deptManager.SetDeleted(id, false). The audit
            // entry is written first, so it exists even if the marking then fails.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted01" + "，Id（" + id + "）");
            int affected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit text carries the Id, since no change log is built for deletes.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // The manager's return value is passed back as the affected count.
                            affected = manager.SetDeleted(id, false);
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affected;
        }
        #endregion


        #region = int SetDeleted(userInfo, parameter)
        /// <summary>
        /// 按条件置删除状态
        /// </summary>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, Object> parameter)
        {
            // Marks the rows matching one key/value condition, using the manager's single-pair
            // SetDeleted, which takes no second argument.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Value is formatted with ToString here and again for the audit entry, so a null Value
            // throws before the user-center connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int affected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Written before the marking, as in SetDeleted01.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            affected = manager.SetDeleted(parameter);
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affected;
        }

        /// <summary>
        /// 按条件置删除状态
        /// </summary>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters)
        {
            // Marks the rows matching a list of conditions, passing false as the second argument
            // in the same way as SetDeleted01.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
            int affected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The pair list is rendered twice, once for the text log and once for the
                    // audit entry, both before the business connection opens.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            affected = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affected;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <returns></returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Builds a FieldCode = code condition and calls the same single-condition SetDeleted
            // as SetDeleted02. Here, though, the audit entry comes after the marking, so it is
            // written only when the call succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeletedByCode" + "，Code（" + code + "）");
            int affected = 0;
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
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // No transaction is opened; the single SetDeleted call stands on its
                            // own.
                            affected = manager.SetDeleted(new KeyValuePair<string, object>(deptEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception Ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affected;
        }
        #endregion

        #endregion

        #region ---批量处理...--- 

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entities"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        public string BatchAdd(BaseUserInfo userInfo, deptEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Adds every entity inside one transaction and writes an audit entry for each new Id.
            // If any insert throws, the transaction is rolled back and nothing from the batch
            // stays in the business database.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchAdd");
            // Overwritten on each pass, so the method returns only the Id of the last entity
            // added. For example, three entities return the third one's Id, and an empty array
            // returns the empty string.
            string newId = string.Empty;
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
                            // The transaction begins before the first insert, so all inserts
                            // commit together.
                            dbHelper.BeginTransaction();
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            foreach (deptEntity entity in entities)
                            {
                                newId = manager.AddEntity(entity);
                                // These audit entries use the user-center connection, which is
                                // outside the business transaction, so they remain even if the
                                // batch is rolled back later.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + newId + "）");
                            }
                            // Set after the loop even when entities is empty, so an empty batch
                            // still reports OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The status is computed before the commit; if the commit throws, the
                            // catch rolls back and rethrows, and the caller never sees these
                            // values.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception Ex)
                        {
                            // Rolls back every insert in the batch before logging and rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return newId;
        }


        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entities"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, deptEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity in one transaction and sums the per-entity counts. Each row's
            // change log is built before its update and written to the audit log afterwards.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchUpdate");
            int affected = 0;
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
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            foreach (deptEntity entity in entities)
                            {
                                // Built before UpdateEntity, as in Update, so it reflects the row
                                // before this batch changed it.
                                string changeLog = manager.GetUpdateLog(entity);
                                affected += manager.UpdateEntity(entity);
                                // As in BatchAdd, these entries are written outside the business
                                // transaction and stay if it rolls back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + changeLog);
                            }
                            // Set even for an empty array, in which case affected is 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception Ex)
                        {
                            // Rolls back every update in the batch before logging and rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affected;
        }

        #region = int BatchSetDelete(userInfo, ids)
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks all the given Ids deleted in a single manager call wrapped in a transaction.
            // The audit entry listing the Ids is written before the business connection opens.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join is called on ids for both the text log and the audit entry, so a null
            // array throws before any deletion.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchSetDelete" + "，批量设置删除标志 ids：" + string.Join(",", ids));
            int affected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // The transaction begins after the manager is created and covers the
                            // one SetDeleted call.
                            dbHelper.BeginTransaction();
                            affected = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception Ex)
                        {
                            // Rolls back the marking before logging and rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affected;
        }


        /// <summary>
        /// 通过Code设置删除标志 1 Deleted
        /// </summary> 
        /// <returns></returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Translates codes to Ids with GetProperties on FieldCode, then marks those Ids
            // deleted in one transactional call, and finally writes one audit entry listing the
            // Ids that were found.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchSetDeleteByCodes" + "，Code：" + string.Join(",", codes));
            int affected = 0;
            // Declared outside the using blocks but only used inside the inner try.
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
                            deptManager manager = new deptManager(dbHelper, userInfo);
                            // The lookup runs before BeginTransaction, so it is not part of the
                            // transaction; only the marking is.
                            ids = manager.GetProperties(deptEntity.FieldCode, codes, deptEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // Uses the same array form of SetDeleted as BatchSetDelete, fed here
                            // with the looked-up Ids instead of caller-supplied ones.
                            affected = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // Written after the commit, so the audit entry lists the Ids whose
                            // marking was committed, not the codes the caller sent.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception Ex)
                        {
                            // Rolls back the marking before logging and rethrowing; the code-to-Id
                            // lookup was outside the transaction and has nothing to undo.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                            throw Ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Ex);
                    throw Ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affected;
        }
        #endregion

        #endregion
    }
}
