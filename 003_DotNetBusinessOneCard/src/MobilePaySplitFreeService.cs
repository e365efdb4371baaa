/*
 * Exposes create, read, update and soft-delete operations on MobilePaySplitFree records as a WCF
 * service; deriving from MarshalByRefObject also lets it be used by reference across AppDomains.
 * Every public method has the same shape: it starts a debug timer and writes a text log line. It
 * then opens a user-center helper for operation and exception logs, opens a nested business
 * helper, builds a fresh MobilePaySplitFreeManager on that helper and makes one call, or a loop of
 * calls. Finally it closes both helpers and stops the timer. The instance holds only the service
 * name and two read-only connection strings, so calls share no mutable state.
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
    /// 手机支付分期免息
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class MobilePaySplitFreeService : MarshalByRefObject, IMobilePaySplitFreeService, IMobilePaySplitFreeServiceAuto
    {
        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "MobilePaySplitFree";

        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// The constructor does nothing. The connection-string fields copy BaseSystemInfo values
        /// when the instance is created, so a later change to BaseSystemInfo is not seen by an
        /// existing instance. Every method opens and closes its own helpers, so an instance needs
        /// no setup between calls.
        /// </summary>
        public MobilePaySplitFreeService()
        { }

        #region 获取数据表

        /// <summary>
        /// 根据条件获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug consumes just before the return.
            // EndDebug sits outside every try block, so a call that throws skips it and records no
            // end time. Only calls that complete normally get a closed timing entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The text log is written before any connection opens, so a failed call still leaves
            // this line. A null userInfo or a null values array throws here, from RealName or
            // string.Join, before any database work starts. For example, fieldName "Code" with
            // values {"A1","B2"} logs "Code in (A1,B2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // This named, empty table is only a placeholder, because the manager's result replaces
            // it. If the manager throws, the exception escapes and this placeholder is never
            // returned, so callers never receive an empty table as a failure signal.
            DataTable dt = new DataTable(MobilePaySplitFreeEntity.TableName);

            // The user-center helper is separate from the business helper and is used only for the
            // operation log and the exception log. The using block disposes it after the finally
            // block has already called Close, so it is released whether or not the body throws.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened before the business connection. The log
                    // entry that follows, and the LogException calls in both catch blocks, all
                    // write through this helper and need it open.
                    dbHelper.Open(UserCenterDbConnection);
                    // Read methods write the operation log before running the query. A query that
                    // later fails still leaves an operation record, alongside the exception record
                    // written by the catch blocks.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center block. Its finally and
                    // dispose therefore run first, and the user-center helper stays open while a
                    // business failure is being logged.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            // A new manager is built on every call and bound to this call's
                            // business helper and user. It is never stored on the service, so it
                            // cannot outlive the connection it was given.
                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // This overload takes no sort argument and passes FieldSortCode to the
                            // manager. Rows matching "fieldName in (values)" therefore come back
                            // ordered by the sort-code column.
                            dt = manager.GetDataTable(fieldName, values, MobilePaySplitFreeEntity.FieldSortCode);
                            // A DataTable without a TableName cannot be serialized. The name is
                            // set again here, whatever the manager's table was called, so the WCF
                            // reply carries the entity's table name.
                            dt.TableName = MobilePaySplitFreeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Failures on the business connection are logged through the
                            // user-center helper, because that helper is still open at this point.
                            // The rethrown exception then reaches the outer catch, which logs it
                            // through LogException a second time.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // The outer catch also covers exceptions from opening either connection and
                    // from the operation-log call. Each of these is logged once before it leaves
                    // the method.
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            // This line is reached only after both helpers have closed without an exception. The
            // elapsed time recorded here therefore includes connection setup and teardown.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表(根据条件和排序)
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="selectField">返回数据的字段</param>
        /// <param name="whereSql">条件Sql</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // This overload passes caller-supplied selectField, whereSql and sort text through to
            // the manager unchanged, except for the default sort applied below.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort can be null, and string concatenation turns a null
            // into an empty segment. So a call with all defaults logs empty values rather than
            // throwing.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // An empty or null sort falls back to the sort-code column. For example, sort ""
            // becomes FieldSortCode, while sort "Id DESC" is kept as given.
            if (string.IsNullOrEmpty(sort))
            {
                sort = MobilePaySplitFreeEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(MobilePaySplitFreeEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // The manager receives selectField, whereSql and sort exactly as
                            // given. A null selectField or whereSql is left for the manager to
                            // interpret, and this method adds no filter of its own.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // The result's name is reset for serialization, just as in the
                            // field-list overload, so both overloads return a table with the same
                            // name.
                            dt.TableName = MobilePaySplitFreeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表(根据条件和排序)
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameters">参数数组</param>
        /// <param name="selectField">返回数据的字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // This overload takes the filter as a list of column and value pairs instead of SQL
            // text. Each pair is handed to the manager as a parameter.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the pairs only for the text log. The list
            // passed to the manager is the original object.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // The default sort matches the whereSql overload: when sort is null or empty, rows are
            // ordered by FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = MobilePaySplitFreeEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(MobilePaySplitFreeEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // The manager's argument order differs from this method's signature:
                            // selectField comes first, then the parameters, then the sort. Keep
                            // that order when changing either side.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = MobilePaySplitFreeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region 分页获取数据表

        /// <summary>
        /// 根据条件获取某一页数据表
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="recordCount">返回记录总数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">大小</param>
        /// <param name="selectField">返回数据的字段</param>
        /// <param name="whereSql">条件Sql</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike the other table readers, this one applies no default sort and hands sort to
            // DbLogic as given. A null or empty sort is left to DbLogic to handle.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only pageIndex is logged, not pageSize or group. The log line is enough to identify
            // which page was asked for, but not how large it was.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(MobilePaySplitFreeEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            // Paging bypasses the manager and calls DbLogic directly, naming the
                            // table and FieldId as the key column. DbLogic assigns recordCount. If
                            // it throws, the exception propagates, so the out parameter is never
                            // read unassigned.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, MobilePaySplitFreeEntity.TableName, MobilePaySplitFreeEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The table name is reset on the paged result as well, so a paged
                            // reply serializes under the same name as the unpaged readers.
                            dt.TableName = MobilePaySplitFreeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region 根据Id或编号获取实体

        /// <summary>
        /// 根据Id获取实体
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">实体Id</param>
        /// <returns>实体</returns>
        public MobilePaySplitFreeEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by primary key. The text log records the id before any database
            // work, so the requested id is kept even if the lookup fails.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // The entity starts as null and is replaced only by the manager's result. Whatever the
            // manager returns for a missing id is passed back unchanged.
            MobilePaySplitFreeEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // The manager's lookup runs on the business connection only; the
                            // user-center connection has already written the operation log.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 根据Code编号获取实体
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="code">实体Code</param>
        /// <returns>Entity</returns>
        public MobilePaySplitFreeEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Loads one entity by its code column. The operation-log label here is a fixed text,
            // unlike the numbered labels used by the id-based readers.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            MobilePaySplitFreeEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // The code is passed to the manager's code lookup unchanged, and the
                            // returned entity goes back to the caller without a null check.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 根据Code获取Id
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to an id by reading one column, without loading the whole entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // id is declared without a value. The compiler accepts returning it because every path
            // either assigns it inside the inner try or leaves by a throw.
            string id;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // The lookup is a GetProperty call whose filter pair is (FieldCode,
                            // code) and whose target column is FieldId. GetEntityByCode filters on
                            // the same code column but returns the full row.
                            id = manager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitFreeEntity.FieldCode, code), MobilePaySplitFreeEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }

        #endregion

        #region 获取名称

        /// <summary>
        /// 根据Code获取Name
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Reads the name column for a given code through the same single-column lookup as
            // GetIdByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // As with the id lookup, name is left unassigned until the manager call. Any exception
            // leaves the method before the return.
            string name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // The filter pair is (FieldCode, code) and the target is FieldName.
                            // Only the value GetProperty returns is passed back, even if several
                            // rows share the code.
                            name = manager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitFreeEntity.FieldCode, code), MobilePaySplitFreeEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 根据Id获取Name
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reads the name column for a given primary key. The parameter is spelled Id here, and
            // it is passed as the filter value for FieldId.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // This is the same manager call GetProperty makes for an id, with the
                            // target column fixed to FieldName instead of chosen by the caller.
                            name = manager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitFreeEntity.FieldId, Id), MobilePaySplitFreeEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        #endregion

        #region 获取属性

        /// <summary>
        /// 根据 Id 获取指定属性
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标属性字段</param>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads any single column, named by targetField, from the row with the given id. The
            // column name is passed through to the manager as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // The id is wrapped as a (FieldId, id) pair so the manager's generic
                            // single-pair lookup can serve this id-based overload.
                            value = manager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitFreeEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 根据条件来判断 是否存在记录
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameter">条件及参数</param>
        /// <param name="targetField">目标属性字段</param>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // parameter.Value.ToString() runs while the log line is built, before any connection
            // opens. A pair whose Value is null therefore throws NullReferenceException here and
            // is never sent to the database.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // The caller's pair goes to the manager unchanged, so its Key must be
                            // a column name the manager accepts.
                            value = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 根据条件来判断 是否存在记录
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameters">条件及参数数组</param>
        /// <param name="targetField">目标属性字段</param>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Takes several filter pairs and returns one column value. ParametersToString is used
            // only for the text log, and the manager receives the list itself.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // All pairs in the list are handed to the manager together with the
                            // target column, and the manager's single string result is returned.
                            value = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        #endregion

        #region 设置属性

        /// <summary>
        /// 根据条件设置实体的属性
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns listed in parameters on one row found by id. No transaction is
            // begun, so the work is a single SetProperty call on the business connection.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // result starts at zero and is replaced by the affected-row count that the manager's
            // SetProperty returns.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Write methods open the user-center connection first but write the operation
                    // log only after the update, so a failed write leaves an exception record and
                    // no operation record.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);

                            // The update log is built before SetProperty runs, so whatever it
                            // reads from the row reflects the values before this change.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            // The operation-log entry carries the id and the update-log text, and
                            // it is written through the user-center helper after the business
                            // update has returned.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置实体的属性
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="whereParameter">条件键值对</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates one row chosen by a single column and value pair. The row's id is looked up
            // first, so the update and its log both work by id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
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
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);

                            // GetProperty returns a single id for the filter pair. Only that one
                            // row is updated, whereas the list-filter overload loops over every id
                            // that GetProperties returns.
                            string id = manager.GetProperty(whereParameter, MobilePaySplitFreeEntity.FieldId);
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // The update runs against the looked-up id, not against the filter
                            // pair, so the update log and the write both address the same row.
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置实体的属性
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="whereParameters">条件键值对</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching a list of filter pairs, one id at a time. No transaction
            // is begun, so rows updated before a failing iteration keep their new values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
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
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // GetProperties collects the id of each matching row before any update
                            // runs. Changing a filtered column in parameters therefore does not
                            // alter which rows this loop visits.
                            string[] idArray = manager.GetProperties(whereParameters, MobilePaySplitFreeEntity.FieldId);
                            // An empty id array skips the loop: result stays 0 and no
                            // operation-log entry is written.
                            foreach (string id in idArray)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Affected-row counts are summed across ids. For example, three
                                // matching ids that each update one row return 3.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新指定属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件属性键</param>
        /// <param name="values">条件属性值数组</param>
        /// <param name="parameter">更新属性</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Updates the single pair parameter on every row whose column name holds one of
            // values. The whole loop runs inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join over the object array formats each value with ToString for the log. A
            // null values array throws here, before any connection opens.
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
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the id lookup, so GetProperties and
                            // every SetProperty run on the same transactional connection.
                            businessDbHelper.BeginTransaction();

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // The ids come from an IN-style lookup on name and values, with
                            // FieldId as the target. Values that match no row simply add no id.
                            string[] idArray = manager.GetProperties(name, values, MobilePaySplitFreeEntity.FieldId);
                            foreach (string id in idArray)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // The commit runs only after every id has been updated. If any
                            // iteration throws, the catch rolls back the updates from earlier
                            // iterations as well.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback covers only the business helper. Operation-log entries
                            // already written through the user-center helper for earlier ids are
                            // not undone.
                            businessDbHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新指定属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件属性键</param>
        /// <param name="values">条件属性值数组</param>
        /// <param name="parameters">更新属性</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like the single-pair overload, this one updates every matching row inside one
            // business transaction. It applies a list of column and value pairs per row, and can
            // skip the id lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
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
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // idArray starts as null, and exactly one branch below assigns it
                            // before the loop runs.
                            string[] idArray = null;
                            // A name equal to "id" in any letter case is treated as the key column
                            // itself, so values are already ids and no lookup query runs. A null
                            // name throws inside the try, so the transaction is rolled back.
                            if (name.ToLower() != "id")
                                idArray = manager.GetProperties(name, values, MobilePaySplitFreeEntity.FieldId);
                            else
                                idArray = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            foreach (string id in idArray)
                            {
                                // The update log for each row is built before that row's
                                // SetProperty call, so the log captures the values before this
                                // change.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // All ids are committed together; an exception in any iteration rolls
                            // back every row in the batch.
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
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置某个字段的值
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="ids">Id数组</param>
        /// <param name="updateField">需要更改的字段</param>
        /// <param name="updateValues">需要更改的字段的值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Sets one column on many rows, giving each id in ids the value at the same position
            // in updateValues. All updates share one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The log lists ids and values as two separate comma-joined strings. Position i in one
            // list pairs with position i in the other.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The start of the batch is logged before any check or write, so even a batch
                    // rejected by the length check below leaves a start entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);

                            // The two arrays must be the same length. For example, three ids with
                            // two values fails here with the exception message below, and no row
                            // is updated.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exDiff = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, exDiff);
                                throw exDiff;
                            }

                            // The transaction begins only after the length check has passed, so
                            // the rows written by the loop are committed or rolled back together.
                            businessDbHelper.BeginTransaction();

                            // i walks updateValues in step with the foreach over ids, so ids[k] is
                            // paired with updateValues[k].
                            int i = 0;
                            foreach (string key in ids)
                            {
                                // Each pair is built from updateField and the matching value, and
                                // the log text for it is taken before the write.
                                string updateLog = manager.GetUpdateLog(key, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += manager.SetProperty(key, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Each row gets its own operation-log entry with its id and update
                                // log, written through the user-center helper and not covered by
                                // the business rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + key + ")：" + updateLog);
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
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据编号批量设置属性
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新的值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Sets one column on the rows found by each code, pairing codes[k] with
            // updateValues[k] inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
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
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);

                            // Unlike the id-based batch, there is no length check before the
                            // transaction. If updateValues is shorter than codes, indexing throws
                            // and the catch rolls the batch back. If it is longer, the extra
                            // values are never read.
                            businessDbHelper.BeginTransaction();

                            int i = 0;
                            // For example, codes {"C1","C2"} with values {"x","y","z"} updates C1
                            // to "x" and C2 to "y", and "z" is unused.
                            foreach (string code in codes)
                            {
                                // The manager overload used here takes the filter pair (FieldCode,
                                // code) directly. No id lookup or update log is made, and all rows
                                // sharing the code are passed to the manager in one call.
                                result += manager.SetProperty(new KeyValuePair<string, object>(MobilePaySplitFreeEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Without an update log, the operation-log entry records only the
                                // code, the field name and the new value.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }

                            // The commit runs after the last code has been written, and an
                            // exception on any code rolls back every code in the batch.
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
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 获取多个列

        /// <summary>
        /// 根据条件获取多个属性
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">值数组</param>
        /// <param name="targetField">目标属性字段</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns one column's values for every row whose fieldName is in values. The same
            // manager call drives the id lookups used by the batch write methods.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // The manager's array is returned as is, so its order and length
                            // follow the manager and not the order of values.
                            value = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 根据条件获取多个属性
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="whereParameters">条件值对</param>
        /// <param name="targetField">目标属性字段</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Returns one column's values for every row matching all the given pairs. This is the
            // same lookup SetProperty uses to find ids for its list-filter update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // The pairs go to the manager unchanged, and the manager's string
                            // array is passed back.
                            value = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region 增删改方法

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="entity">实体模型</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">描述</param>
        /// <returns>新增的Id</returns>
        public string Add(BaseUserInfo userInfo, MobilePaySplitFreeEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the id the manager gives back. statusCode and
            // statusMessage report the outcome as text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // result starts empty and is replaced by AddEntity's return value. A call that throws
            // never returns it.
            string result = string.Empty;
            // statusCode gets a value up front. statusMessage is assigned only after a successful
            // insert, which the compiler accepts because every failure path leaves by a throw.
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
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // AddEntity runs without an explicit transaction, so the insert stands
                            // on its own.
                            result = manager.AddEntity(entity);

                            // The status code is the text form of StatusCode.OKAdd. The manager
                            // turns that code into the message returned alongside it.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The operation log is written after the insert, so it can record the
                            // new id, and a failed insert leaves only the exception log.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="entity">实体模型</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">描述</param>
        /// <returns>影响条数</returns>
        public int Update(BaseUserInfo userInfo, MobilePaySplitFreeEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity by its id and returns the affected-row count, with status text
            // like Add.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // updateLog is declared before the connections open, and the manager fills it before
            // the write.
            string updateLog = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // The update log is built from the entity before UpdateEntity runs, so
                            // it is computed against the row as stored before this update.
                            updateLog = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);

                            // The status code is StatusCode.OKUpdate as text. It is set only after
                            // UpdateEntity returns, whatever count that call produced.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // The log entry uses entity.Id from the caller's entity. This is the
                            // same id the update was addressed to.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据Id置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row as deleted by id through the manager's SetDeleted, which the method
            // name describes as a soft delete, and returns the affected-row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The delete is logged before it runs, so an attempt that fails still leaves
                    // an operation entry naming the id.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // A single SetDeleted call runs with no explicit transaction.
                            result = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据键值对置 删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件键值对</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks rows matching one column and value pair as deleted. As in GetProperty's
            // single-pair overload, a null Value throws NullReferenceException while the log line
            // is built, before any connection opens.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition is written into the operation log before the delete runs, so
                    // the log records what was asked even if the delete then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // The pair goes to the manager unchanged, and the manager decides how
                            // many rows it matches.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据键值对置 删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">键值对</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks rows matching a list of column and value pairs as deleted and returns the
            // manager's affected-row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The pairs are logged as text before the delete, through the same
                    // ParametersToString rendering used for the text log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            result = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据Code编号置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks rows with the given code as deleted by building a (FieldCode, code) pair and
            // using the single-pair delete.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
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
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            result = manager.SetDeleted(new KeyValuePair<string, object>(MobilePaySplitFreeEntity.FieldCode, code));
                            // Unlike the id-based deletes, this one logs after the delete, so only
                            // a delete that completed leaves an operation entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批增删改方法

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">描述</param>
        /// <returns>影响行数</returns>
        public string BatchAdd(BaseUserInfo userInfo, MobilePaySplitFreeEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts several entities in one business transaction. Despite the summary, it
            // returns the id of the last entity inserted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // result is overwritten on each iteration. For example, three entities return only the
            // third id, and an empty array returns an empty string while statusCode is still set
            // to OKAdd.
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
                            businessDbHelper.Open(BusinessDbConnection);

                            // The transaction begins before the manager is built. Every AddEntity
                            // in the loop then shares it, and any failure rolls all of them back.
                            businessDbHelper.BeginTransaction();

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            foreach (MobilePaySplitFreeEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                // Each insert gets its own operation-log entry with its new id.
                                // These entries are written through the user-center helper,
                                // outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set after the loop, before the commit.
                            statusCode = StatusCode.OKAdd.ToString();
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
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, MobilePaySplitFreeEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates several entities in one business transaction and returns the sum of their
            // affected-row counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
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
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            foreach (MobilePaySplitFreeEntity entity in entities)
                            {
                                // Each entity's update log is built before its own UpdateEntity
                                // call, so it reflects that row before the change.
                                string updateLog = manager.GetUpdateLog(entity);
                                // The counts add up. For example, two entities that each update
                                // one row return 2, and an empty array returns 0.
                                result += manager.UpdateEntity(entity);

                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }

                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The commit comes after the status fields are set, so a commit
                            // failure throws before the status reaches the caller.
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
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="ids">Id数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks every listed id as deleted in one manager call inside a business transaction,
            // and returns the manager's count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // All ids are logged in one operation entry before the delete, joined with
                    // commas.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);

                            businessDbHelper.BeginTransaction();
                            // The array is handed to SetDeleted in a single call, not looped, so
                            // the manager decides how the ids are applied.
                            result = manager.SetDeleted(ids);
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
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据编号批量置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="codes">Code数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Marks as deleted every row whose code is in codes. It first resolves the codes to
            // ids, then deletes those ids in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // ids stays null until the lookup, and the method uses it only inside the block where
            // it is assigned.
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
                            businessDbHelper.Open(BusinessDbConnection);
                            MobilePaySplitFreeManager manager = new MobilePaySplitFreeManager(businessDbHelper, userInfo);
                            // The code-to-id lookup runs before BeginTransaction, so it is not
                            // part of the transaction the delete runs in.
                            ids = manager.GetProperties(MobilePaySplitFreeEntity.FieldCode, codes, MobilePaySplitFreeEntity.FieldId);

                            businessDbHelper.BeginTransaction();
                            // Codes that match no row add no id, so the count returned reflects
                            // only the ids found.
                            result = manager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                            // The operation log is written after the commit and records the
                            // resolved ids rather than the codes, so only a committed delete is
                            // logged.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
