/*
 * Exposes reads, paged queries, single- and multi-row property updates, inserts and soft deletes
 * on the tRoomLoginPeople table to WCF callers, passing each request on to tRoomLoginPeopleManager
 * or DbLogic. Every public method follows the same shape: it takes a debug start marker, writes a
 * text log line, opens a helper on the user-center database for operation and exception logging,
 * and opens a second helper on the business database for the data work. It then closes both
 * helpers and records the debug end. Nothing is kept between calls except three fields set when
 * the instance is built. Most batch and multi-row methods run the business work inside a
 * transaction on the business helper only, while log entries always go through the user-center
 * helper. Failures are logged with BaseExceptionManager and rethrown, and because
 * IncludeExceptionDetailInFaults is set, the exception details travel back to the WCF caller in
 * the fault.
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
    /// (tRoomLoginPeople)业务逻辑代码
    /// 通过WCF会调用此代码
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tRoomLoginPeopleService : MarshalByRefObject, ItRoomLoginPeopleService, ItRoomLoginPeopleServiceAuto
    {
        #region 私有变量
        /// <summary>
        /// Service label passed to every BaseLogManager entry and included in most text log lines,
        /// so all operation-log rows from this class carry the same service name.
        /// </summary>
        private string serviceName = "tRoomLoginPeople";
        /// <summary>
        /// Connection string for the user-center database, read from BaseSystemInfo when the
        /// instance is constructed. In this class it serves only operation and exception logging
        /// and never the tRoomLoginPeople data. Because it is readonly and set once, a later change
        /// to BaseSystemInfo is not seen by an instance that already exists.
        /// </summary>
        readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database that holds the tRoomLoginPeople rows; every
        /// manager and DbLogic call here runs on a helper opened with it. It is captured once at
        /// construction, like the user-center string.
        /// </summary>
        readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #region DataTable GetDataTable(...) 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前登录用户</param>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="values">条件字段值</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a marker that is handed to EndDebug at the end. If any step
            // throws, the exception leaves the method before EndDebug runs, so the end record is
            // written only for calls that succeed. The string.Join in the log line below throws
            // ArgumentNullException on a null values array, before any connection is opened or
            // anything is written to the exception log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*" + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // -- 记录Debug开始执行日志 --
            DataTable dt = new DataTable(tRoomLoginPeopleEntity.TableName);
            // Helper for the user-center database; it carries only operation and exception log
            // entries. The using block disposes it after the finally block below has already
            // closed it.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try covers opening the user-center connection and all the nested work.
                // Its catch therefore sees both failures to open or log and exceptions rethrown by
                // the inner catch, so an inner failure is passed to LogException once in each
                // catch.
                try
                {
                    // Opened first because the operation-log entry and any exception logging both
                    // write through this connection; if it fails to open, the business database is
                    // never touched.
                    dbHelper.Open(UserCenterDbConnection);
                    // The operation is logged before any data is read, so the entry exists even
                    // when the business query later fails. The label tells this overload apart
                    // from the other GetDataTable variants in the log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());
                    // A second, independent helper chosen by BusinessDbType, which need not match
                    // the user-center type; the data query runs only on this one.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Exceptions raised here are logged through the user-center helper rather
                        // than the business one, because the exception log lives in the
                        // user-center database.
                        try
                        {
                            // Opened inside the inner try, so a failure to connect to the business
                            // database is logged through the user-center helper that is already
                            // open.
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // A fresh manager is bound to the business helper and the calling user
                            // for this one call and is not cached on the instance.
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness , userInfo);
                            // Passes fieldName and values, which the debug line renders as an
                            // in-list condition, and always orders by the entity's sort-code
                            // field; this overload takes no sort from the caller.
                            dt = currentManager.GetDataTable(fieldName, values, tRoomLoginPeopleEntity.FieldSortCode);
                            // Reassigned after the query so the returned table carries the entity
                            // table name whatever name the manager gave it, matching the other
                            // GetDataTable variants.
                            dt.TableName = tRoomLoginPeopleEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged with the current user through the user-center helper before
                            // rethrowing, so the caller still receives the exception.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on every path, success or failure,
                            // before the outer block logs or closes anything.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached by failures to open the user-center connection or to write the log
                    // entry, and also by exceptions that the inner catch has already logged and
                    // rethrown.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business helper, because exception logging in either
                    // catch may still need it.
                    dbHelper.Close();
                }
            }

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return dt;
        }
        #endregion

        #region DataTable GetDataTable(...) 获取数据表02
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="whereSql">条件，如：Name='Tom'</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same debug and two-connection pattern as the first GetDataTable, but here the
            // condition is a raw SQL fragment in whereSql, and selectField and sort are both
            // optional.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // -- 记录Debug开始执行日志 --
            if (string.IsNullOrEmpty(sort))
            {
                // A null or empty sort falls back to the entity's sort-code field, so passing ""
                // orders the same way as passing nothing. Any other value, such as "Id desc", is
                // passed through unchanged.
                sort = tRoomLoginPeopleEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tRoomLoginPeopleEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the query runs, so the entry appears even when whereSql is
                    // rejected and the query fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // selectField and whereSql are forwarded exactly as received,
                            // including null; only sort has been defaulted above.
                            dt = currentManager.GetDataTable(selectField, whereSql, sort);
                            // Table name reset so this variant returns the same name as the other
                            // overloads.
                            dt.TableName = tRoomLoginPeopleEntity.TableName;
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return dt;
        }
        #endregion

        #region DataTable GetDataTable(...) 获取数据表03
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">参数字典</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Variant that takes the condition as a list of field/value pairs instead of a SQL
            // string. ConvertUtil.ParametersToString renders the pairs only for the text log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // -- 记录Debug开始执行日志 --
            if (string.IsNullOrEmpty(sort))
            {
                // Same empty-sort fallback as the SQL-string variant.
                sort = tRoomLoginPeopleEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tRoomLoginPeopleEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the business connection opens, as in the other read variants.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // The manager receives selectField first, then parameters, then sort,
                            // which is not the order of this method's own parameters.
                            dt = currentManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tRoomLoginPeopleEntity.TableName;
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return dt;
        }
        #endregion

        #region DataTable GetDataTableByPage(...) 取分页数据表
        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="recordCount">返回记录数</param>
        /// <param name="sort">排序，如：Id asc, Date desc</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">选择的字段，默认为所有字段，如：ID, Name</param>
        /// <param name="whereSql">查询条件：如：Name = 'Tom'</param>
        /// <param name="group">分组条件</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paged query. Unlike the GetDataTable variants, sort is required and is not
            // defaulted, so a null or empty sort reaches DbLogic as it is. The text log records
            // the page index but not the page size.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // -- 记录Debug开始执行日志 --
            DataTable dt = new DataTable(tRoomLoginPeopleEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Operation logged before the page is fetched.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // DbLogic works directly on the business helper rather than through
                            // tRoomLoginPeopleManager and is given the table and its Id field
                            // explicitly. It returns one page of rows and sets recordCount, from
                            // which a client can work out the number of pages: 45 records with
                            // pageSize 20 give three pages of 20, 20 and 5 rows.
                            dt = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, tRoomLoginPeopleEntity.TableName, tRoomLoginPeopleEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Table name reset to the entity's, as in the other query methods.
                            dt.TableName = tRoomLoginPeopleEntity.TableName;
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return dt;
        }
        #endregion

        #region tRoomLoginPeopleEntity GetEntity(...) 取实体
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public tRoomLoginPeopleEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by primary key. entity starts as null and is replaced only by the
            // manager's result, so the caller gets whatever the manager returns for an unknown id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // -- 记录Debug开始执行日志 --
            tRoomLoginPeopleEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Operation logged before the lookup, so a failed or empty lookup still leaves
                    // an entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // The id string is forwarded unchanged; this layer does no trimming or
                            // validation.
                            entity = currentManager.GetEntity(id);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return entity;
        }
        #endregion

        #region tRoomLoginPeopleEntity GetEntityByCode(...) 按编号取实体
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public tRoomLoginPeopleEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same as GetEntity, except that the lookup key is the code field rather than the
            // primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // -- 记录Debug开始执行日志 --
            tRoomLoginPeopleEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup, like the other read methods.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // The code is forwarded unchanged to the manager's code lookup.
                            entity = currentManager.GetEntityByCode(code);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return entity;
        }
        #endregion

        #region string GetIdByCode(...) 根据编号获取Id
        /// <summary>
        /// 根据编号获取Id
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to its primary key through the generic single-value lookup instead
            // of loading a whole entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // -- 记录Debug开始执行日志 --
            string result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // Builds the one-pair condition code = value and asks for the Id
                            // column: for code "A01" the condition is FieldCode = "A01", and the
                            // result is that row's Id. The return is a single string, so only one
                            // Id comes back even if several rows share the code.
                            result = currentManager.GetProperty(new KeyValuePair<string, object>(tRoomLoginPeopleEntity.FieldCode, code), tRoomLoginPeopleEntity.FieldId);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return result;
        }
        #endregion

        #region string GetNameByCode(...) 根据编号返回 Name
        /// <summary>
        /// 根据编号获取Name
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup shape as GetIdByCode, but the target column is the name field.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // -- 记录Debug开始执行日志 --
            string result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // Only the target column differs from GetIdByCode: the condition is
                            // still on the code field, and the name field is read instead of the
                            // Id.
                            result = currentManager.GetProperty(new KeyValuePair<string, object>(tRoomLoginPeopleEntity.FieldCode, code), tRoomLoginPeopleEntity.FieldName);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return result;
        }
        #endregion

        #region string GetNameById(...) 根据Id返回 Name
        /// <summary>
        /// 根据Id获取Name
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Resolves a primary key to the name field. The value of the parameter Id is what goes
            // into the condition pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // -- 记录Debug开始执行日志 --
            string result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // Condition on the Id field and target on the name field, so Id "12"
                            // returns the name stored on the row whose Id is 12.
                            result = currentManager.GetProperty(new KeyValuePair<string, object>(tRoomLoginPeopleEntity.FieldId, Id), tRoomLoginPeopleEntity.FieldName);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return result;
        }
        #endregion

        #region string GetProperty(...) 获取属性值
        /// <summary>
        /// 获取属性值，根据主键Id
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">条件：主键值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>获取列</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Generic single-column read by primary key, with targetField choosing the column;
            // GetNameById is the case where targetField is the name field. result starts as an
            // empty string rather than null but is replaced by the manager's value on success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // -- 记录Debug开始执行日志 --
            string result = String.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // targetField is passed through as a column name without being checked
                            // against the entity's field constants.
                            result = currentManager.GetProperty(new KeyValuePair<string, object>(tRoomLoginPeopleEntity.FieldId, id), targetField);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return result;
        }
        #endregion

        #region string GetProperty(...) 获取属性值
        /// <summary>
        /// 获取属性值，根据条件
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">Id, Name ...</param>
        /// <returns>获取列</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // -- 记录Debug开始执行日志 --
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated while the log text is built, before any try
            // block. A null Value therefore throws NullReferenceException here: no connection is
            // opened and nothing reaches BaseExceptionManager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // -- 记录Debug开始执行日志 --
            string result = String.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup, as in the other read methods.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // The caller's key/value pair is handed to the manager as the whole
                            // condition, with its key used as the column.
                            result = currentManager.GetProperty(parameter, targetField);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --
            return result;
        }
        #endregion

        #region string GetProperty(...) 获取属性值
        /// <summary>
        /// 获取属性值，根据条件
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">条件：Name = 'Tom', Date > '2006-9-1', ...</param>
        /// <param name="targetField">Id, Name ...</param>
        /// <returns>获取列</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Same as the single-pair variant but takes a list of condition pairs; the log renders
            // them with ConvertUtil.ParametersToString.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            // -- 记录Debug开始执行日志 --
            string result = String.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // All pairs go to the manager together as one condition, and the
                            // result is still a single string.
                            result = currentManager.GetProperty(parameters, targetField);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return result;
        }
        #endregion

        #region int SetProperty(...) 设置属性值
        /// <summary>
        /// 设置属性值，根据ID
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="id">条件值：ID</param>
        /// <param name="parameters">设置列字典</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns listed in parameters on the row with the given id. Unlike the
            // read methods, nothing is written to the operation log until the update has run, so a
            // failed update leaves only the exception entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // -- 记录Debug开始执行日志 --
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened even though no operation entry is written until after the update,
                    // because exception logging in either catch needs this connection.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // The update log is built before SetProperty changes the row, so
                            // anything it reads from the database reflects the values in place
                            // before the change. Moved after the update, it would no longer see
                            // those prior values.
                            string updateLog = currentManager.GetUpdateLog(id, parameters);
                            // The manager's affected-row count is returned to the caller
                            // unchanged.
                            count = currentManager.SetProperty(id, parameters);
                            // Written last, combining the id with the text built before the
                            // update. It runs on the user-center helper and is skipped if the
                            // update throws.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return count;
        }
        #endregion

        #region int SetProperty(...) 设置属性值
        /// <summary>
        /// 设置属性值，根据条件
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">设置列字典</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates by an arbitrary single-pair condition, but only through one resolved Id: the
            // condition is first turned into an Id, and that Id alone is updated and logged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // -- 记录Debug开始执行日志 --
            int count = 0;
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
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // GetProperty yields one string, so if the condition matches several
                            // rows only one Id is used and the other rows stay unchanged. For
                            // example, a condition shared by rows 4 and 9 updates just one of
                            // them.
                            string id = currentManager.GetProperty(whereParameter, tRoomLoginPeopleEntity.FieldId); // 取得第一个Id
                            // Built before the update for the same reason as in the Id overload.
                            // The lookup, the log text and the update run as separate statements
                            // with no transaction around them.
                            string updateLog = currentManager.GetUpdateLog(id, parameters);
                            count = currentManager.SetProperty(id, parameters);
                            // The entry records the resolved Id, not the caller's condition pair.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return count;
        }
        #endregion

        #region int SetProperty(...) 设置属性值
        /// <summary>
        /// 设置属性值，根据条件
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">设置列字典</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching a list of condition pairs, one Id at a time, and returns
            // the sum of the row counts. This variant opens no transaction, so each per-Id update
            // stands on its own: if one Id throws, the updates already made for earlier Ids remain
            // in the business database.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // -- 记录Debug开始执行日志 --
            int count = 0;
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
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // All matching Ids are collected into a fixed array before any update
                            // runs, so the updates in the loop cannot change which rows are
                            // visited.
                            string[] ids = currentManager.GetProperties(whereParameters, tRoomLoginPeopleEntity.FieldId);
                            foreach(string id in ids)
                            {
                                string updateLog = currentManager.GetUpdateLog(id, parameters);
                                // count accumulates per Id: three matching Ids that each update
                                // one row give 3.
                                count += currentManager.SetProperty(id, parameters);
                                // One operation-log entry per Id, written right after that Id's
                                // update.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" +updateLog);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return count;
        }
        #endregion

        #region int SetProperty(...) 设置属性值
        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">Id, Code ...</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // The condition is a field name plus a list of accepted values, and a single
            // field/value pair is applied to each matching Id. string.Join in the log line throws
            // on a null values array before any connection opens.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // -- 记录Debug开始执行日志 --
            int count = 0;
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
                            // The transaction begins before the Id lookup, so the lookup and all
                            // the updates run in the same transaction on the business helper, and
                            // a throw at any point rolls back every update made in this call.
                            dbHelperBusiness.BeginTransaction();
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // 取Ids，
                            string[] ids = currentManager.GetProperties(name, values, tRoomLoginPeopleEntity.FieldId);
                            // 设置对应属性
                            foreach(string id in ids)
                            {
                                // The update log for each Id is built before that Id's write.
                                string updateLog = currentManager.GetUpdateLog(id, parameter);
                                // Uses the manager's single-pair SetProperty. With values
                                // {"A","B"} matching Ids 1, 2 and 5, this runs three updates, and
                                // count ends at the sum of their results.
                                count += currentManager.SetProperty(id, parameter);
                                // Log entries go through the user-center helper, which this method
                                // never places in a transaction, so entries already written for
                                // earlier Ids are not removed by a later rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" +updateLog);
                            }

                            // Commit only after every Id has been updated and logged; an exception
                            // anywhere above skips it and reaches the rollback in the catch.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made on the business helper in this call; the
                            // exception is then logged and rethrown.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the commit or the rollback has
                            // run.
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return count;
        }
        #endregion

        #region int SetProperty(...) 设置属性值
        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">Id, Code ...</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">设置字典</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like the previous overload, but applies a list of pairs to each Id, and it can skip
            // the Id lookup when the condition field is the primary key itself.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // -- 记录Debug开始执行日志 --
            int count = 0;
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
                            // The transaction covers both the Id resolution and every update
                            // below.
                            dbHelperBusiness.BeginTransaction();
                             tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);

                            // Filled by one of the two paths below; both give one string per
                            // target row.
                            string[] ids = null;
                            // name is lowercased before the comparison, so "Id", "ID" and "id" all
                            // take the direct path, where values become Ids one-to-one: {5, 7}
                            // gives "5" and "7", a null value stays a null Id, and no check is
                            // made that those rows exist. Any other name goes through
                            // GetProperties. A null name throws NullReferenceException here,
                            // inside the transaction, and is rolled back and logged like any other
                            // failure.
                            if (name.ToLower() != "id")
                                ids = currentManager.GetProperties(name, values, tRoomLoginPeopleEntity.FieldId); // 取Ids
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each Id gets its update log built, its update applied and its
                            // operation entry written, in that order, before the loop moves to the
                            // next Id.
                            foreach(string id in ids) // 记录设置属性日志
                            {
                                string updateLog = currentManager.GetUpdateLog(id, parameters);
                                // count adds up the manager's per-Id results, so the total
                                // reflects rows touched rather than the number of Ids supplied.
                                count += currentManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" +updateLog);
                            }
                            // Reached only when every Id has been processed without an exception.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all updates from this call on the business helper.
                            // Operation entries already written through the user-center helper
                            // stay in place.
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --
            return count;
        }
        #endregion

        #region int SetBatchProperties(...) 批量更新数据：ColumnAlias1(列)，Value1
        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="ids">Ids</param>
        /// <param name="updateField">更新字段名</param>
        /// <param name="updateValues">更新字段值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs each Id with the value at the same position in updateValues and writes it to
            // the single column updateField, so ids {"1","2"} with values {"x","y"} set row 1 to x
            // and row 2 to y. The log line joins both arrays before any check, so a null array of
            // either kind throws here, outside every try.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // -- 记录Debug开始执行日志 --
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A start entry is logged before validation, so it appears even when the
                    // length check below rejects the call.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // The length check runs after the business connection opens but before
                            // the transaction starts, so a mismatch such as three Ids and two
                            // values changes nothing in the business database.
                            if (ids.Length != updateValues.Length) // 检查参数
                            {
                                // The mismatch exception is logged here and then passes through
                                // the inner and outer catch blocks, each of which logs it again
                                // before it reaches the caller.
                                Exception  ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction starts only once the two arrays are known to line
                            // up.
                            dbHelperBusiness.BeginTransaction();
                            // i is the position in updateValues that belongs to the current Id of
                            // the foreach.
                            int i=0;
                            foreach(string id in ids)
                            {
                                // Each step builds a new single-pair update from the current Id's
                                // value, and its update log is taken before the write.
                                string updateLog = currentManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Added to count, so the return value is the total of the
                                // manager's results for all Ids.
                                count += currentManager.SetProperty(id, new KeyValuePair<string, object>(updateField,  updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Advanced after the log entry, so the next Id reads the next
                                // value.
                                i++;
                            }
                            // Commits all per-Id updates together.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update in the batch; the operation entries written
                            // through the user-center helper are not covered by it.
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return count;
        }
        #endregion

        #region int SetBatchPropertiesByCode(...) 按编号批量更新数据：ColumnAlias1(列)，Value1
        /// <summary>
        /// 按编号批量更新数据
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="codes">编号</param>
        /// <param name="updateField">更新字段名</param>
        /// <param name="updateValues">更新字段值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Code-based counterpart of SetBatchProperties, pairing codes[i] with updateValues[i].
            // There is no length check: extra values beyond the number of codes are simply unused,
            // while fewer values than codes throws IndexOutOfRangeException inside the transaction
            // and rolls everything back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // -- 记录Debug开始执行日志 --
            int count = 0;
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
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // The transaction starts after the manager is built and covers every
                            // per-code update.
                            dbHelperBusiness.BeginTransaction();
                            // Position counter shared by codes and updateValues.
                            int i=0;
                            foreach(string code in codes)
                            {
                                // Updates through the manager's condition overload with code =
                                // codes[i], without first resolving an Id and without building an
                                // update log.
                                count += currentManager.SetProperty(new KeyValuePair<string, object>(tRoomLoginPeopleEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // With no computed change text, the entry records the code, the
                                // column and the new value instead.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Advanced after logging, so codes[i] and updateValues[i] stay
                                // aligned.
                                i++;
                            }
                            // Commits the whole batch once every code has been processed.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every code update on the business helper in this call.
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --
            return count;
        }
        #endregion

        #region string[] GetProperties(...) 取多属性
        /// <summary>
        /// 获取属性值，根据条件
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">条件名：Id, Name ...</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">Id, Name ...</param>
        /// <returns>获取列</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField column, as a string array, for rows whose fieldName matches
            // one of values. result stays null until the manager returns. This is a read, so no
            // transaction is opened.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // -- 记录Debug开始执行日志 --
            string[] result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // Forwarded unchanged; BatchSetDeleteByCodes makes the same manager
                            // call internally to turn codes into Ids.
                            result = currentManager.GetProperties(fieldName, values, targetField);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return result;
        }
        #endregion

        #region string[] GetProperties(...) 取多属性
        /// <summary>
        /// 获取属性值数组，根据条件
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>获取列数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // List-of-pairs variant of the multi-value read, returning one string per matching row
            // for targetField.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // -- 记录Debug开始执行日志 --
            string[] result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup, like the other read methods.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // The pairs and the target column go to the manager unchanged;
                            // SetProperty03 uses the same call to collect the Ids it updates.
                            result = currentManager.GetProperties(whereParameters, targetField);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return result;
        }
        #endregion

        #region string Add(...) 新增实体
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="entity">tRoomLoginPeopleEntity</param>
        /// <param name="statusCode">执行状态</param>
        /// <param name="statusMessage">提示消息</param>
        /// <returns>实体信息</returns>
        public string Add(BaseUserInfo userInfo, tRoomLoginPeopleEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the key produced by AddEntity. The debug line records
            // no entity details.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // -- 记录Debug开始执行日志 --
            string result = string.Empty;
            // statusCode is set to empty before any work because out parameters must be assigned
            // before a normal return. statusMessage is set only on the success path, which the
            // compiler accepts because every failure path rethrows.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so that an insert failure can be logged against the calling
                    // user.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // No transaction is begun around this single insert.
                            result = currentManager.AddEntity(entity);
                            // Set to OK once AddEntity returns without throwing; there is no other
                            // status path, because failures leave through an exception.
                            statusCode = StatusCode.OK.ToString();
                            // The message text for the status comes from the manager, so the
                            // client receives a message together with the code.
                            statusMessage = currentManager.GetStateMessage(statusCode);
                            // The returned key is logged as the new Id, and only after the insert
                            // has succeeded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return result;
        }
        #endregion

        #region int Update(...) 更新实体
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="entity">tRoomLoginPeopleEntity</param>
        /// <param name="statusCode">执行状态</param>
        /// <param name="statusMessage">提示消息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tRoomLoginPeopleEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity and returns the manager's affected-row count together with the
            // OKUpdate status.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // -- 记录Debug开始执行日志 --
            int result = 0;
            // Assigned up front to satisfy the out-parameter rule, as in Add.
            statusCode = string.Empty;
            string updateLog = string.Empty;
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
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // Taken from the entity before UpdateEntity runs, so the change text
                            // is built against the stored row as it stands before the change.
                            updateLog = currentManager.GetUpdateLog(entity);
                            result = currentManager.UpdateEntity(entity);
                            // Set only after UpdateEntity returns, and it is OKUpdate even when
                            // the count is 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = currentManager.GetStateMessage(statusCode);
                            // Records the entity's Id together with the prepared change text,
                            // after the update.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return result;
        }
        #endregion

        #region int SetDeleted(...) 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="id">条件值：主键</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row deleted by primary key. The operation entry is written before the
            // business call, so it exists even if the deletion fails.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // -- 记录Debug开始执行日志 --
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The entry includes the id, so attempts are traceable even when they throw
                    // later.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // The second argument is always false in this service.
                            count = currentManager.SetDeleted(id, false);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return count;
        }
        #endregion

        #region int SetDeleted(...) 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Deletion by a single condition pair. Both the debug line and the operation entry
            // call parameter.Value.ToString(), so a null Value throws in the debug line, before
            // any try block, and nothing is written to the database logs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            // -- 记录Debug开始执行日志 --
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Written before the deletion, like the Id overload.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // The pair is passed to the manager as the whole condition; the
                            // manager's count is returned unchanged.
                            count = currentManager.SetDeleted(parameter);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return count;
        }
        #endregion

        #region int SetDeleted(...) 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Deletion by a list of condition pairs, rendered for both logs by
            // ConvertUtil.ParametersToString.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            // -- 记录Debug开始执行日志 --
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The operation entry is written before the deletion, so it records the
                    // attempt whether or not the deletion succeeds.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // All pairs form one condition for a single manager call; no
                            // transaction is opened here.
                            count = currentManager.SetDeleted(parameters);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return count;
        }
        #endregion

        #region int SetDeletedByCode(...) 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Deletes by code through the manager's single-pair SetDeleted. Unlike the Id and
            // condition overloads above, the entry is written after the deletion, so it records
            // only successful calls.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            // -- 记录Debug开始执行日志 --
            int count = 0;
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
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // Builds the pair code = value, the same shape GetIdByCode uses for
                            // its lookup.
                            count = currentManager.SetDeleted(new KeyValuePair<string, object>(tRoomLoginPeopleEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return count;
        }
        #endregion

        // ---------------- --- -- - - 批量操作 - -- --- ----------------

        #region string BatchAdd(...) 批量新增实体
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="entities">tRoomLoginPeopleEntity对象数组</param>
        /// <param name="statusCode">执行状态</param>
        /// <param name="statusMessage">提示消息</param>
        /// <returns>实体信息</returns>
        public string BatchAdd(BaseUserInfo userInfo, tRoomLoginPeopleEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in the array inside one business transaction, so either all
            // inserts are committed or, at the first exception, all of them are rolled back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // -- 记录Debug开始执行日志 --
            string result = string.Empty;
            // Assigned up front to satisfy the out-parameter rule.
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
                            // The transaction is opened before the manager is built, so every
                            // AddEntity call below runs inside it.
                            dbHelperBusiness.BeginTransaction();
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            foreach(tRoomLoginPeopleEntity entity in entities)
                            {
                                // result is overwritten on each pass, so the method returns only
                                // the key of the last inserted entity; an empty array returns
                                // string.Empty with status OK.
                                result = currentManager.AddEntity(entity);
                                // One entry per insert, written before the commit through the
                                // user-center helper, which the rollback does not cover.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Status and message are set before the commit. If CommitTransaction
                            // then throws, the exception propagates and these out values are never
                            // returned.
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = currentManager.GetStateMessage(statusCode);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert from this batch on the business helper.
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return result;
        }
        #endregion

        #region int BatchUpdate(...) 批量更新实体
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="entities">tRoomLoginPeopleEntity对象数组</param>
        /// <param name="statusCode">执行状态</param>
        /// <param name="statusMessage">提示消息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tRoomLoginPeopleEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and returns the sum of the manager's
            // affected-row counts: two entities that each update one row return 2.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // -- 记录Debug开始执行日志 --
            int result = 0;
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
                            dbHelperBusiness.BeginTransaction();
                            // Built after BeginTransaction, so all UpdateEntity calls share the
                            // same transaction.
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            foreach(tRoomLoginPeopleEntity entity in entities)
                            {
                                // Each entity's update log is built just before that entity's own
                                // update.
                                string updateLog = currentManager.GetUpdateLog(entity);
                                // Summed rather than assigned, so the return covers the whole
                                // batch.
                                result += currentManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // OKUpdate regardless of the summed count.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = currentManager.GetStateMessage(statusCode);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all entity updates in the batch; entries already written
                            // to the operation log remain.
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return result;
        }
        #endregion

        #region int BatchSetDelete(...) 批量设置删除
        /// <summary>
        /// 批量设置删除
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="ids">ids</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks all given Ids deleted in one manager call inside a transaction. The Ids are
            // joined for the debug line, so a null array throws before any connection opens.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            // -- 记录Debug开始执行日志 --
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the deletion with the full Id list, so the entry exists even
                    // if the deletion is rolled back.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // The transaction starts after the manager is built and wraps the
                            // single SetDeleted(ids) call.
                            dbHelperBusiness.BeginTransaction();
                            // The array overload handles all Ids at once, so count is whatever
                            // total the manager reports rather than a per-Id sum built here.
                            count = currentManager.SetDeleted(ids);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the batch deletion on the business helper before the
                            // exception is logged and rethrown.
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return count;
        }
        #endregion

        #region int BatchSetDeleteByCodes(...) 按编号批量设置删除
        /// <summary>
        /// 按编号批量设置删除
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="codes">编号</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Translates codes to Ids first, deletes those Ids in one transaction, and logs the
            // resolved Ids after the commit.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // -- 记录Debug开始执行日志 --
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            // -- 记录Debug开始执行日志 --
            int count = 0;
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
                            tRoomLoginPeopleManager currentManager = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                            // The code-to-Id lookup runs before BeginTransaction and so is not
                            // part of the transaction. Only the Ids it returns for the given codes
                            // are deleted.
                            ids = currentManager.GetProperties(tRoomLoginPeopleEntity.FieldCode, codes, tRoomLoginPeopleEntity.FieldId);
                            dbHelperBusiness.BeginTransaction();
                            // Same array overload of SetDeleted as BatchSetDelete, applied to the
                            // resolved Ids.
                            count = currentManager.SetDeleted(ids);
                            dbHelperBusiness.CommitTransaction();
                            // Written after the commit, so it appears only when the deletion
                            // succeeded. It lists the resolved Ids rather than the codes supplied.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Undoes the deletion if it had started; no operation entry has been
                            // written yet at any point that can throw before the commit.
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

            // -- 记录debug结束执行日志 --
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // -- 记录debug结束执行日志 --

            return count;
        }
        #endregion

    }
}
