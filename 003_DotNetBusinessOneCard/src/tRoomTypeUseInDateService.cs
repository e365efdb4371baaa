/*
 * Exposes read, update, insert and delete-flag operations on the tRoomTypeUseInDate table as a WCF
 * service, with each public method handing the data work to a tRoomTypeUseInDateManager built on a
 * freshly opened business-database helper. Every call follows one path: start a debug timer, write
 * a text log line, open a helper on the user-center database for operation and exception logging,
 * open the business helper, run the manager call, close both helpers in finally blocks, then stop
 * the timer. The instance holds only the service name and two connection strings, and each call
 * opens and closes its own helpers, so calls do not depend on one another's order. Every batch
 * method, and the SetProperty overloads that take a field name with a value array, run their
 * business writes inside one transaction on the business helper that is rolled back on any
 * exception. Failures are written through BaseExceptionManager on the user-center helper and
 * rethrown to the caller.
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
    /// tRoomTypeUseInDate
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tRoomTypeUseInDateService : MarshalByRefObject, ItRoomTypeUseInDateService, ItRoomTypeUseInDateServiceAuto
    {
        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "tRoomTypeUseInDate";

        /// <summary>
        /// UserCenterDbConnection
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// businessDbConnection
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 取数据据表
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段数组</param>
        /// <returns>DataTable 数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns the rows whose fieldName column matches one of values, always ordered by the
            // entity's sort-code field, because unlike the other two GetDataTable overloads this
            // one takes no sort argument. The value from StartDebug is handed to EndDebug at the
            // end of the method so the debug timing spans the whole call; EndDebug sits outside
            // any finally block, so when an exception escapes the method it is not reached.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo must not be null, because RealName is read here before anything else
            // happens. A null values array makes string.Join throw ArgumentNullException at this
            // point, so neither database is opened and no exception log entry is written for it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // The empty table is only a starting value: the try block below either replaces it
            // with the manager's result or throws, so a normal return always carries the manager's
            // table.
            DataTable dt = new DataTable(tRoomTypeUseInDateEntity.TableName);
            // The user-center helper is opened first and stays open for the whole call, because
            // the operation log and every exception log, including failures on the business
            // database, are written through it.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    // If this Open throws, the outer catch still passes this same helper to
                    // LogException before rethrowing.
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Readers write the operation log entry before the query runs, so the entry
                    // exists even when the query later fails; the update and insert methods
                    // further down write theirs only after the change succeeds.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center block, so it is closed
                    // before the user-center helper on every path; the using statement also
                    // disposes it after the explicit Close in finally.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // A new manager is created for each call on the just-opened business
                            // helper and the caller's userInfo; it lives only for this call and is
                            // not kept on the service instance.
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // fieldName and values go to the manager unchanged as the column and
                            // its list of accepted values, matching the in-list form written to
                            // the text log; for example fieldName Id with values {"3","8"} asks
                            // for the rows whose Id is 3 or 8, ordered by the sort-code field.
                            dt = tRoomTypeUseInDateManager.GetDataTable(fieldName, values, tRoomTypeUseInDateEntity.FieldSortCode);
                            // The table name is set again after the call so the returned DataTable
                            // carries the entity's table name whatever the manager named it; a
                            // DataTable needs a name to be serialized back to a WCF client.
                            dt.TableName = tRoomTypeUseInDateEntity.TableName;
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            // Business-side failures are logged through the user-center helper
                            // rather than the business helper, which is the one that has just
                            // failed.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            // Rethrowing hands the exception to the enclosing catch, which passes
                            // it to LogException as well before rethrowing it to the caller.
                            throw exBusiness;
                        }
                        finally
                        {
                            // Runs on success and on failure alike, before the outer finally
                            // closes the user-center helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    // This catch receives exceptions from opening or logging on the user-center
                    // side and also those already rethrown from the business block.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Reached only when no exception escaped; pairs with the StartDebug value taken at the
            // top.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取数据据表
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="selectField">选择列</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序字段名</param>
        /// <returns>DataTable 数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Returns rows chosen by a raw condition string, with an optional column list and
            // sort; selectField and whereSql are handed to the manager as written, and only sort
            // is given a default.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Null arguments are harmless in this log line, because C# string concatenation treats
            // a null operand as an empty string.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code field; for example sort "" becomes
            // tRoomTypeUseInDateEntity.FieldSortCode, while sort "Id DESC" is kept as given, and a
            // sort of a single space is not empty and is also kept.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomTypeUseInDateEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(tRoomTypeUseInDateEntity.TableName);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The text label differs for each GetDataTable overload, while the method name
                    // recorded through GetCurrentMethod is the same GetDataTable for all three.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // The manager receives selectField, then the condition string, then
                            // the resolved sort; null selectField and whereSql pass through
                            // unchanged.
                            dt = tRoomTypeUseInDateManager.GetDataTable(selectField, whereSql, sort);
                            // The name is reset for the same serialization reason as in the first
                            // overload.
                            dt.TableName = tRoomTypeUseInDateEntity.TableName;
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取数据据表
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="parameters">条件参数列表</param>
        /// <param name="selectField">选择列</param>
        /// <param name="sort">排序字段名</param>
        /// <returns>DataTable 数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same flow as the raw-condition overload, but the condition is a list of column-name
            // and value pairs that is rendered for the text log by ConvertUtil.ParametersToString
            // and handed to the manager as is; how the pairs are combined into a condition is left
            // to the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Null or empty sort falls back to the sort-code field exactly as in the raw-condition
            // overload.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomTypeUseInDateEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tRoomTypeUseInDateEntity.TableName);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Operation log entry is written before the query, as with the other readers,
                    // so a failed query still leaves it.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // Here selectField comes first, then the parameter list, then sort, so
                            // the argument order differs from the method's own parameter order.
                            dt = tRoomTypeUseInDateManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tRoomTypeUseInDateEntity.TableName;
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 按分页取数据表
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序字段名</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">每页行数</param>
        /// <param name="selectField">选择列</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="group">分组</param>
        /// <returns>DataTable 数据集</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows and the total number of matching rows through recordCount.
            // Unlike the other readers it does not use the manager but calls
            // DbLogic.GetDataTableByPage directly, and it gives sort no default, so a null or
            // empty sort is passed on as it is.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // pageIndex is written to the text log, while pageSize and group are not.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(tRoomTypeUseInDateEntity.TableName);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Operation log entry comes before the paging query, so it is written even
                    // when the query fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The table name and Id field are passed with the paging arguments so
                            // DbLogic knows which table and key column to page over; recordCount
                            // is assigned only by this call, and every path that skips it ends in
                            // a throw, which meets C#'s rule that an out parameter is assigned
                            // before a normal return.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tRoomTypeUseInDateEntity.TableName, tRoomTypeUseInDateEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The table name is set again after paging, as the readers above do,
                            // so the serialized table is named.
                            dt.TableName = tRoomTypeUseInDateEntity.TableName;
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="id">主键</param>
        /// <returns>tRoomTypeUseInDateEntity 实体</returns>
        public tRoomTypeUseInDateEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by primary key through the manager and returns whatever the
            // manager's GetEntity returns, null included; the id string is passed on without any
            // check here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and is replaced by the manager's result; an exception skips the
            // return entirely, so null reaches the caller only if the manager itself returns null.
            tRoomTypeUseInDateEntity tRoomTypeUseInDateEntity = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Operation log entry is written before the lookup, so an entry exists even
                    // when loading fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // The local variable shares its name with the entity type; here it
                            // holds the loaded instance.
                            tRoomTypeUseInDateEntity = tRoomTypeUseInDateManager.GetEntity(id);
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return tRoomTypeUseInDateEntity;
        }

        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="code">编号</param>
        /// <returns>tRoomTypeUseInDateEntity 实体</returns>
        public tRoomTypeUseInDateEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, but the row is found by its code through the manager's
            // GetEntityByCode; which row comes back when several rows share a code is decided by
            // the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tRoomTypeUseInDateEntity tRoomTypeUseInDateEntity = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // code is passed on unchecked, so an empty or null code reaches the
                            // manager as given.
                            tRoomTypeUseInDateEntity = tRoomTypeUseInDateManager.GetEntityByCode(code);
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return tRoomTypeUseInDateEntity;
        }

        /// <summary>
        /// 按编号号取Id
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="code">编号</param>
        /// <returns>字符串</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to the row's Id by asking the manager for the single FieldId value
            // of the row whose FieldCode equals code; result starts as an empty string and is
            // replaced by the manager's answer.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string result = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // For example code "A01" becomes the condition pair (FieldCode, "A01")
                            // with FieldId as the target column, so the returned string is that
                            // row's Id as the manager reads it.
                            result = tRoomTypeUseInDateManager.GetProperty(new KeyValuePair<string, object>(tRoomTypeUseInDateEntity.FieldCode, code), tRoomTypeUseInDateEntity.FieldId);
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号卡取Name
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="code">编号</param>
        /// <returns>字符串</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to the row's name with the same single-value lookup as GetIdByCode,
            // only with FieldName as the target column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // The condition pair is built from the code column and the given code;
                            // the target is the name column, so the result is the name of the
                            // matching row as returned by the manager.
                            result = tRoomTypeUseInDateManager.GetProperty(new KeyValuePair<string, object>(tRoomTypeUseInDateEntity.FieldCode, code), tRoomTypeUseInDateEntity.FieldName);
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="Id">Id</param>
        /// <returns>字符串</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Resolves an Id to the row's name: the condition pair uses the Id column and the
            // target is the name column, otherwise the flow matches GetNameByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // Id is wrapped in a condition pair rather than passed as a
                            // primary-key argument, so it is matched like any other column value.
                            result = tRoomTypeUseInDateManager.GetProperty(new KeyValuePair<string, object>(tRoomTypeUseInDateEntity.FieldId, Id), tRoomTypeUseInDateEntity.FieldName);
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads one column of the row with the given primary key; targetField is a column name
            // chosen by the caller and is passed on unchecked, and the result is the manager's
            // string for it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // The id becomes a (FieldId, id) condition pair, so this call is the
                            // same manager lookup that GetNameById uses, with the caller's column
                            // as target.
                            result = tRoomTypeUseInDateManager.GetProperty(new KeyValuePair<string, object>(tRoomTypeUseInDateEntity.FieldId, id), targetField);
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads one column of the row matching a single column-name and value pair. A null
            // parameter.Value makes the ToString call in the text log throw NullReferenceException
            // before any database is opened.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // The pair is handed to the manager unchanged, so its key must be a
                            // column name of this table.
                            result = tRoomTypeUseInDateManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="parameters">条件参数列表</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Reads one column of the row matching a list of column-name and value pairs; the list
            // is rendered once for the text log and then passed to the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // The manager returns one string for the list of conditions, so when
                            // several rows match, which one supplies the value is decided there.
                            result = tRoomTypeUseInDateManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>操作成功数(大于0表示操作成功)</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns listed in parameters on the row with primary key id and returns
            // the manager's count. Unlike the readers, the operation log entry is written only
            // after SetProperty returns and includes the change description from GetUpdateLog.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    // No operation log entry is written here; a failed update leaves only the
                    // exception log entries.
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // GetUpdateLog runs before SetProperty, so whatever it reads from the
                            // row for id is the row's state before the change.
                            string updateLog = tRoomTypeUseInDateManager.GetUpdateLog(id, parameters);
                            result = tRoomTypeUseInDateManager.SetProperty(id, parameters);
                            // For example id "12" produces a log detail beginning with the Id 12
                            // followed by the text from GetUpdateLog.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>操作成功数(大于0表示操作成功)</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Finds the Id of the row matching one condition pair, then updates that row by Id.
            // GetProperty returns a single string, so at most one Id is used here, and this
            // overload opens no transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // The Id lookup and the update are two separate manager calls;
                            // whatever string the lookup returns, including for no match, is what
                            // GetUpdateLog and SetProperty receive.
                            string id = tRoomTypeUseInDateManager.GetProperty(whereParameter, tRoomTypeUseInDateEntity.FieldId);
                            // The change description is built before the update, for the same
                            // reason as in SetProperty01.
                            string updateLog = tRoomTypeUseInDateManager.GetUpdateLog(id, parameters);
                            result = tRoomTypeUseInDateManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="whereParameters">条件参数列表</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>操作成功数(大于0表示操作成功)</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Collects the Ids of all rows matching whereParameters, then updates and logs each
            // row separately, summing the manager's counts; for example three matching rows each
            // reporting 1 give a result of 3.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            // This overload opens no transaction of its own, so rows updated
                            // before a later one throws are not rolled back by this method.
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // An empty Ids array skips the loop entirely and the method returns 0.
                            string[] ids = tRoomTypeUseInDateManager.GetProperties(whereParameters, tRoomTypeUseInDateEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The description for each row is built just before that row is
                                // updated, so it reflects the row's state before its own change.
                                string updateLog = tRoomTypeUseInDateManager.GetUpdateLog(id, parameters);
                                result += tRoomTypeUseInDateManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="name">字段名</param>
        /// <param name="values">字段数组</param>
        /// <param name="parameter">参数</param>
        /// <returns>操作成功数(大于0表示操作成功)</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column-name and value pair on every row whose name column holds one of
            // values, inside one business transaction: Ids are looked up first, then each row is
            // described, updated and logged, and the commit follows the last row.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join with a null values array throws ArgumentNullException here, before
            // either database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and every
                            // update run inside the same transaction on this helper.
                            dbHelper.BeginTransaction();//事务操作
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            string[] ids = tRoomTypeUseInDateManager.GetProperties(name, values, tRoomTypeUseInDateEntity.FieldId);
                            // For example values {"A","B"} matching Ids {"4","9"} give two
                            // SetProperty calls, and the result is the sum of their two counts.
                            foreach (string id in ids)
                            {
                                string updateLog = tRoomTypeUseInDateManager.GetUpdateLog(id, parameter);
                                result += tRoomTypeUseInDateManager.SetProperty(id, parameter);
                                // The operation log goes through the user-center helper, which is
                                // outside the business transaction, so entries for rows already
                                // processed remain even when a later row fails and the business
                                // changes are rolled back.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            dbHelper.CommitTransaction();//事务操作
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            // Rollback happens before logging, so the pending business changes are
                            // undone before the exception moves on to the outer catch.
                            dbHelper.RollbackTransaction();//事务操作
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="name">字段名</param>
        /// <param name="values">字段数组</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>操作成功数(大于0表示操作成功)</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same transactional flow as SetProperty04, but applies a list of column updates to
            // each row and skips the Id lookup when name is the Id column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // As in SetProperty04, the transaction covers both the Id lookup and
                            // all updates.
                            dbHelper.BeginTransaction();//事务操作
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            string[] ids = null;
                            // When name lowercases to "id" the values themselves are taken as Ids
                            // without a lookup, for example values {5, 7} become {"5","7"}; any
                            // other name resolves Ids through GetProperties. A null name throws
                            // here inside the try, so the transaction is rolled back.
                            if (name.ToLower() != "id")
                                ids = tRoomTypeUseInDateManager.GetProperties(name, values, tRoomTypeUseInDateEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Null entries in values stay null Ids rather than throwing, and are
                            // passed to GetUpdateLog and SetProperty as null.
                            foreach (string id in ids)
                            {
                                string updateLog = tRoomTypeUseInDateManager.GetUpdateLog(id, parameters);
                                result += tRoomTypeUseInDateManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit happens only after every Id has been processed; an exception
                            // on any row rolls all of them back.
                            dbHelper.CommitTransaction();//事务操作
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            dbHelper.RollbackTransaction();//事务操作
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="ids">键值数组</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">更新与键值数组对应的列值数组</param>
        /// <returns>操作成功数(大于0表示操作成功)</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Sets one column to a different value on each listed row: updateValues[i] goes to the
            // row with Id ids[i], all inside one business transaction. For example ids {"1","2"},
            // updateField "Name" and values {"X","Y"} give row 1 the value X and row 2 the value
            // Y, and the result is the sum of the two counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Either array being null makes string.Join throw ArgumentNullException here, before
            // any database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids " +
                                                                    " in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // This method writes a start entry to the operation log before any change,
                    // plus one entry per row inside the loop.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // Lengths are compared before the transaction begins, so a mismatch
                            // such as 3 ids and 2 values ends the call with an exception before
                            // any row is changed.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                                throw ex;
                            }
                            dbHelper.BeginTransaction();//事务操作
                            // i walks updateValues in step with the foreach over ids; it is the
                            // only link between the two arrays, and the length check above keeps
                            // updateValues[i] in range.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Each row's description is built from the single pair that is
                                // about to be written, before that row is updated.
                                string updateLog = tRoomTypeUseInDateManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += tRoomTypeUseInDateManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                i++;
                            }
                            dbHelper.CommitTransaction();//事务操作
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            dbHelper.RollbackTransaction();//事务操作
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量按编号设置属性(编号要唯一)
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="codes">键值数组</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">更新与键值数组对应的列值数组</param>
        /// <returns>操作成功数(大于0表示操作成功)</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Code-keyed variant of SetBatchProperties: each code's value from updateValues at the
            // same position is written through a code condition, with no Id lookup and no change
            // description, inside one transaction. There is no length comparison here, so if
            // updateValues is shorter than codes the indexing throws IndexOutOfRangeException and
            // the transaction is rolled back; extra values are ignored.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) +
                                                           "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // The transaction begins after the manager is created and covers all
                            // updates in the loop.
                            dbHelper.BeginTransaction();//事务操作
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The condition is on the code column itself, so whether codes are
                                // unique decides how many rows each value reaches, and the count
                                // summed into result is whatever the manager reports for that
                                // condition.
                                result += tRoomTypeUseInDateManager.SetProperty(
                                    new KeyValuePair<string, object>(tRoomTypeUseInDateEntity.FieldCode, code), //写条件
                                    new KeyValuePair<string, object>(updateField, updateValues[i]));//写要更新的值
                                // The log records the code, the field and the new value instead of
                                // a GetUpdateLog description, and it goes through the user-center
                                // helper outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            dbHelper.CommitTransaction();//事务操作
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            dbHelper.RollbackTransaction();//事务操作
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取属性数组
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段数组</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>属性数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of the rows whose fieldName column holds one of
            // values, as a string array; result starts as null and is replaced by the manager's
            // array, since the only path that skips the assignment throws.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join with a null values array throws ArgumentNullException here, before any
            // database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // The same manager call is used internally by SetProperty04,
                            // SetProperty05 and BatchSetDeleteByCodes to turn field values into
                            // Ids.
                            result = tRoomTypeUseInDateManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取属性数组
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="whereParameters">条件参数列表</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>属性数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Returns the targetField values of the rows matching a list of condition pairs; the
            // list is handed to the manager unchanged, as in GetDataTable03.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // The same manager call supplies the Ids that SetProperty03 loops
                            // over.
                            result = tRoomTypeUseInDateManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="entity">tRoomTypeUseInDateEntity 实体</param>
        /// <param name="statusCode">操作码</param>
        /// <param name="statusMessage">操作说明</param>
        /// <returns>Id</returns>
        public string Add(BaseUserInfo userInfo, tRoomTypeUseInDateEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity through AddEntity and returns the Id the manager reports.
            // statusCode and statusMessage are set to the add-success code and its message only
            // after AddEntity returns; on an exception the call throws, so no status reaches the
            // caller.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string result = string.Empty;
            // statusCode is preset while statusMessage is not; both are still assigned before any
            // normal return, because the only path that skips their assignment ends in a throw.
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            result = tRoomTypeUseInDateManager.AddEntity(entity);
                            // The success code is set without checking result; the code string is
                            // then passed to GetStateMessage to get its message text.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tRoomTypeUseInDateManager.GetStateMessage(statusCode);
                            // Written after the insert succeeds, so the log entry can carry the
                            // new Id.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="entity">tRoomTypeUseInDateEntity 实体</param>
        /// <param name="statusCode">操作码</param>
        /// <param name="statusMessage">操作说明</param>
        /// <returns>操作成功数(大于0表示操作成功)</returns>
        public int Update(BaseUserInfo userInfo, tRoomTypeUseInDateEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates a whole entity and returns the manager's count; the change description is
            // built before UpdateEntity so it is based on the row as stored before this update,
            // and the log entry is written only after success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Declared outside the helpers so it exists for the whole method, though it is only
            // filled and read inside the business block.
            string updateLog = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // Must come before UpdateEntity: afterwards the stored row already
                            // holds the new values.
                            updateLog = tRoomTypeUseInDateManager.GetUpdateLog(entity);
                            result = tRoomTypeUseInDateManager.UpdateEntity(entity);
                            // OKUpdate is set even when UpdateEntity returns 0, so callers that
                            // need to know whether a row changed must check the returned count.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tRoomTypeUseInDateManager.GetStateMessage(statusCode);
                            // entity.Id is read here after the update to label the log entry.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按Id取对象并设置删除
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="id">主键</param>
        /// <returns>操作成功数(大于0表示操作成功)</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks the row with the given Id as deleted through the manager's SetDeleted and
            // returns its count. The operation log entry carrying the Id is written before the
            // business database is opened, so it exists even when marking fails.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // The id string goes to the manager's single-Id SetDeleted; no
                            // transaction is opened for this single call.
                            result = tRoomTypeUseInDateManager.SetDeleted(id);
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按条件取对象并设置删除
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="parameter">参数</param>
        /// <returns>操作成功数(大于0表示操作成功)</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks as deleted the rows matching one condition pair. A null parameter.Value makes
            // the ToString call in the text log throw NullReferenceException before any database
            // is opened.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Logged before the business work, with the same condition text as the text
                    // log.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // Wrapping the pair in a one-element array selects the manager's
                            // condition-array overload; SetDeletedByCode passes a bare pair and so
                            // reaches a different overload.
                            result = tRoomTypeUseInDateManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按条件取对象并设置删除
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="parameters">条件参数列表</param>
        /// <returns>操作成功数(大于0表示操作成功)</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks as deleted the rows matching a list of condition pairs; the list is rendered
            // by ConvertUtil.ParametersToString for both the text log and the operation log and
            // handed to the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // The List is passed as it is, so the manager's overload for a list of
                            // pairs decides how the conditions combine.
                            result = tRoomTypeUseInDateManager.SetDeleted(parameters);
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按照业务编号设置删除
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks as deleted the rows whose code column equals code. Unlike the other SetDeleted
            // overloads, the operation log entry is written after the manager call succeeds, so a
            // failed call leaves only exception log entries.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // The code is wrapped in a (FieldCode, code) pair and passed without
                            // an Id lookup, so every row the manager finds with that code is
                            // affected.
                            result = tRoomTypeUseInDateManager.SetDeleted(new KeyValuePair<string, object>(tRoomTypeUseInDateEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量新增(一个事务)
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">操作码</param>
        /// <param name="statusMessage">操作说明</param>
        /// <returns>返回Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, tRoomTypeUseInDateEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts all entities in one transaction and returns only the Id of the last one
            // added; for example three entities given Ids 10, 11 and 12 return 12. An empty array
            // commits an empty transaction and returns an empty string with the add-success
            // status.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Begins before the manager is created, so every AddEntity call in the
                            // loop runs inside this transaction.
                            dbHelper.BeginTransaction();
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            foreach (tRoomTypeUseInDateEntity entity in entities)
                            {
                                // Each iteration overwrites result, which is why only the last Id
                                // is returned.
                                result = tRoomTypeUseInDateManager.AddEntity(entity);
                                // Logged per entity through the user-center helper, outside the
                                // business transaction, so entries for earlier entities remain
                                // when a later insert fails and the inserts are rolled back.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Status values are set before the commit; if the commit throws, the
                            // exception replaces the normal return and no status reaches the
                            // caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tRoomTypeUseInDateManager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();//事务操作
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            dbHelper.RollbackTransaction();//事务操作
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新(一个事务)
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">操作码</param>
        /// <param name="statusMessage">操作说明</param>
        /// <returns>操作成功数(大于0表示操作成功)</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tRoomTypeUseInDateEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and returns the sum of UpdateEntity's
            // counts; an empty array returns 0 with the update-success status.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // All updates and their change descriptions run inside this
                            // transaction; any exception rolls back every entity updated so far.
                            dbHelper.BeginTransaction();//事务操作
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            foreach (tRoomTypeUseInDateEntity entity in entities)
                            {
                                // Built before UpdateEntity so it is based on the stored row
                                // before this entity's update.
                                string updateLog = tRoomTypeUseInDateManager.GetUpdateLog(entity);
                                result += tRoomTypeUseInDateManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // Set regardless of the summed count, as in Update.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tRoomTypeUseInDateManager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();//事务操作
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            dbHelper.RollbackTransaction();//事务操作
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置删除(一个事务)
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="ids">键值数组</param>
        /// <returns>操作成功数(大于0表示操作成功)</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks all given Ids as deleted with one manager call inside a transaction. The
            // operation log entry listing every Id is written before the business work, so it
            // exists even when the deletion fails; a null ids array throws ArgumentNullException
            // in string.Join before any database is opened.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // The transaction begins after the manager is created and wraps only
                            // the one SetDeleted call.
                            dbHelper.BeginTransaction();//事务操作
                            // The whole array goes to the manager in one call, so the result is
                            // that call's count, not a per-Id sum.
                            result = tRoomTypeUseInDateManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();//事务操作
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            dbHelper.RollbackTransaction();//事务操作
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量按编号设置删除(一个事务)
        /// </summary>
        /// <param name="userInfo">BaseUserInfo 对象</param>
        /// <param name="codes">键值数组</param>
        /// <returns>操作成功数(大于0表示操作成功)</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Converts codes to Ids with one lookup, then marks those Ids as deleted in a
            // transaction. Here the lookup runs before BeginTransaction and so outside it, unlike
            // in SetProperty04 and SetProperty05; a null codes array throws ArgumentNullException
            // in string.Join before any database is opened.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared at method level but only assigned and read inside the business block.
            string[] ids = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))//用户中心数据对象
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))//业务数据对象
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomTypeUseInDateManager tRoomTypeUseInDateManager = new tRoomTypeUseInDateManager(dbHelper, userInfo);
                            // Codes are turned into Ids so the same Id-array SetDeleted that
                            // BatchSetDelete uses can be called.
                            ids = tRoomTypeUseInDateManager.GetProperties(tRoomTypeUseInDateEntity.FieldCode, codes, tRoomTypeUseInDateEntity.FieldId);//编号换主键
                            dbHelper.BeginTransaction();//事务操作
                            result = tRoomTypeUseInDateManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();//事务操作
                            // Logged after the commit, listing the resolved Ids rather than the
                            // codes; a rolled-back call writes no such entry.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception exBusiness)//业务数据异常
                        {
                            dbHelper.RollbackTransaction();//事务操作
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exBusiness);
                            throw exBusiness;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exUserCenter)//用户中心数据异常
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exUserCenter);
                    throw exUserCenter;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

    }
}
