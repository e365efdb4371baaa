/*
 * Provides a WCF service (per its ServiceBehavior attribute) for reading and changing rows of the
 * tequipdetail table: table queries, paged queries, single entities, single or multiple column
 * values, updates of chosen columns, inserts, updates, delete-flag settings and batch variants of
 * these. Most methods follow one pattern. They start debug timing and write a text log, then open
 * a user-center database helper, which they use for audit records and exception logs. Inside that
 * they open a business database helper, build a tequipdetailManager on it and delegate the work.
 * Both helpers are closed in finally blocks, and timing ends only after success. Write methods
 * pair manager.GetUpdateLog with the change itself so the audit record can carry what changed, and
 * the batch methods wrap the business work in a transaction on the business helper only. The
 * instance keeps no per-call state; the only shared data are the service label and the two
 * connection strings held in fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Newtonsoft.Json;
using DotNet.Utilities;
using IDbHelper = DotNet.Utilities.IDbHelper;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 设置明细表服务类
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tequipdetailService : MarshalByRefObject, ItequipdetailService, ItequipdetailServiceAuto
    {
        #region 构造函数

        /// <summary>
        /// Label passed as the service name to every BaseLogManager.Instance.Add call and embedded
        /// in the text logs, so all audit records from this class can be grouped by it; changing it
        /// changes how existing and new records are labelled.
        /// </summary>
        private string serviceName = "tequipdetail";
        /// <summary>
        /// Copied from BaseSystemInfo when the instance is constructed, so a change to
        /// BaseSystemInfo afterwards does not reach an existing instance; audit and exception
        /// logging go through helpers opened with this string.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Also copied at construction; every manager and DbLogic call in this class runs on
        /// helpers opened with this string, while audit data goes to the user-center connection, so
        /// the two may point at different databases and even different engines.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 构造函数
        /// </summary>
        public tequipdetailService()
        {
        }

        #endregion


        #region 获取数据表

        /// <summary>
        /// 获取数据表01
        /// <param name="userInfo">当前操作者</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值数组</param>
        /// <returns>数据表</returns>
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            DataTable table = new DataTable(tequipdetailEntity.TableName);
            // The user-center helper is opened first and encloses the business helper, because
            // audit entries and exception logs are written through it while the business work
            // runs; the using block disposes it after the finally has closed it.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be opened before the BaseLogManager call below, which writes its record
                    // through this helper.
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The audit entry is written before the query runs, so a request that fails
                    // later still leaves a record of the attempt with this label.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // A separate helper is built from the business database type, which is read
                    // independently of the user-center type, so the two databases need not use the
                    // same provider.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // The text log above describes this request as fieldName in (values).
                            // The manager returns the matching rows sorted by the FieldSortCode
                            // column. For example, fieldName "Code" with values {"A","B"} asks for
                            // the rows whose Code column is A or B. Because the log line joins
                            // values with string.Join, a null values array throws before any
                            // database work.
                            table = manager.GetDataTable(fieldName, values, tequipdetailEntity.FieldSortCode);
                            // The name is set again because the returned table replaces the preset
                            // one. A DataTable with an empty TableName cannot be serialized, which
                            // matters when the result crosses a WCF boundary.
                            table.TableName = tequipdetailEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // Failures in opening the business connection or in the query are
                            // logged through the user-center helper and rethrown, so the caller
                            // still receives the exception.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Runs on success and on failure, so the business connection is
                            // released even when the query throws.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Catches failures in opening the user-center connection or writing the audit
                    // entry, and also exceptions rethrown by the inner catch, so those pass
                    // through LogException in both catch blocks.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed after the business helper has already been closed by the inner
                    // finally, keeping the nesting order of open and close.
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // EndDebug is reached only when no exception escaped, so a failed call has a
            // StartDebug without a matching EndDebug.
            return table;
        }


        /// <summary>
        /// 获取数据表02
        /// <param name="userInfo">当前操作者</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, 
            string selectField = null,
            string whereSql = null,
            string sort = null)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // Null or empty sort falls back to the entity's sort-code column, so callers that pass
            // nothing still get a stable order. A caller-supplied sort text is forwarded
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tequipdetailEntity.FieldSortCode;
            }

            DataTable table = new DataTable(tequipdetailEntity.TableName);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The audit entry is written before the query, under the label for this
                    // overload, matching the pattern of the other read methods.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // selectField and whereSql are handed to the manager as text exactly
                            // as received, including null, and the manager decides what a null
                            // column list or a null condition means.
                            table = manager.GetDataTable(selectField, whereSql, sort);
                            // The name is reset for the same serialization reason as in the first
                            // overload, because the manager's table replaces the preset one.
                            table.TableName = tequipdetailEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            // The exception object is rethrown after logging, so the service
                            // caller sees the same exception type that the manager raised.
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return table;
        }

        /// <summary>
        /// 获取数据表03
        /// <param name="userInfo">当前操作者</param>
        /// <param name="parameters">条件</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="sort">排序</param>
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the whereSql overload: a missing sort becomes the sort-code column,
            // so results from both overloads are ordered alike by default.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tequipdetailEntity.FieldSortCode;
            }

            DataTable table = new DataTable(tequipdetailEntity.TableName);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The text log above renders the parameter list through
                    // ConvertUtil.ParametersToString, while the audit entry written here records
                    // only the label and the method.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // The manager's argument order differs from this method's own order:
                            // selectField comes first and the condition list second, so reordering
                            // either signature must keep this mapping intact.
                            table = manager.GetDataTable(selectField, parameters, sort);
                            // The table name is set again after the query, just as in the other
                            // table-returning methods.
                            table.TableName = tequipdetailEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return table;
        }

        /// <summary>
        ///获取分页数据表01
        /// <param name="userInfo">当前操作者</param>
        /// <param name="recordCount">总记录数输出参数</param>
        /// <param name="sort">排序条件</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">分页大小</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize,
            string selectField=null, string whereSql=null, string group=null)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable table = new DataTable(tequipdetailEntity.TableName);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Unlike the other readers, this one bypasses the manager and calls
                            // DbLogic directly with the table name and the id column. It passes
                            // sort unchanged, with no default, plus page index, page size,
                            // columns, condition and grouping. recordCount is an out parameter
                            // assigned only by this call; any normal return therefore carries the
                            // value DbLogic produced, and any failure throws instead.
                            table = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tequipdetailEntity.TableName, tequipdetailEntity.FieldId, sort, pageIndex, pageSize, 
                                selectField, whereSql, group);
                            // The paged result also gets the entity table name, so serialized
                            // paged and unpaged tables carry the same name.
                            table.TableName = tequipdetailEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            // Rethrown after logging; the out parameter is then left for the
                            // caller's runtime to discard, because the method does not return
                            // normally.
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return table;
        }
        #endregion


        #region 获取实体

        /// <summary>
        /// 获取实体01
        /// <param name="userInfo">当前操作者</param>
        /// <param name="id">Id</param>
        /// </summary>
        public tequipdetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Starts as null and is replaced by whatever manager.GetEntity returns. The method
            // passes that result through unchanged, so a caller must handle the value the manager
            // gives for an unknown id.
            tequipdetailEntity entity = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The audit entry is written before the lookup, recording who asked for an
                    // entity even when the lookup throws.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // The id string goes to the manager as received; this layer does no
                            // format or null check on it.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            // Rethrown so a lookup failure reaches the caller rather than being
                            // turned into a null entity.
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 获取实体02
        /// <param name="userInfo">当前操作者</param>
        /// <param name="code">编号</param>
        /// </summary>
        public tequipdetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            tequipdetailEntity entity = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The audit label here differs from the method name in the text log, which
                    // matters when searching audit records for code-based lookups.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // Looks the entity up by its code value rather than by its id; what
                            // happens when more than one row shares a code is decided by the
                            // manager.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        #endregion


        #region 获取属性

        #region 根据 Code 或 Id 获取其他信息

        /// <summary>
        /// 根据 Code 获取 Id
        /// <param name="userInfo">当前操作者</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Declared without a value; the compiler accepts the return below because every normal
            // path through the inner try assigns it, and every failure path throws.
            string strReturn;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Audit entry written before the lookup under its own label for this method.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // Single-value lookup: the condition is the pair (FieldCode, code) and
                            // the target column is FieldId. For example, code "E01" yields the Id
                            // column of the row whose code column is E01, as a string.
                            strReturn = manager.GetProperty
                            (
                                new KeyValuePair<string, object>(tequipdetailEntity.FieldCode, code),
                                tequipdetailEntity.FieldId
                            );
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            // A failing lookup is logged and rethrown, so strReturn is never
                            // returned unassigned.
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }


        /// <summary>
        /// 根据 Code 获取 Name
        /// <param name="userInfo">当前操作者</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            // Same definite-assignment reasoning as in GetIdByCode applies to this result.
            string strReturn;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Audit entry written before the lookup under its own label.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // Condition on the code column, target the name column, so the
                            // returned string is that row's name value; the manager decides what
                            // is returned when no row matches.
                            strReturn = manager.GetProperty(
                                new KeyValuePair<string, object>(tequipdetailEntity.FieldCode, code),
                                tequipdetailEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }

        /// <summary>
        /// 根据 Id 获取 Name
        /// <param name="userInfo">当前操作者</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            // Assigned only inside the inner try; failures throw, so this is never returned
            // unassigned.
            string strReturn;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Records the lookup attempt before it runs; this label is shared with
                    // GetNameByCode.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // Same GetProperty call as GetNameByCode, but the condition is on the
                            // id column; the parameter keeps its capitalized name Id.
                            strReturn = manager.GetProperty
                            (
                                new KeyValuePair<string, object>(tequipdetailEntity.FieldId, Id),
                                tequipdetailEntity.FieldName
                            );
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }

        #endregion

        /// <summary>
        /// 获取单个属性值01
        /// <param name="userInfo">当前操作者</param>
        /// <param name="Id">Id</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>单个属性值</returns>
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            // Holds the single column value returned for the given id.
            string strReturn;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Audit entry written before the read under the label for this overload.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // The caller's id is wrapped into an id-column condition, and
                            // targetField names any column to read. For example, id "12" with
                            // targetField FieldName reads that row's name, as GetNameById does.
                            strReturn = manager.GetProperty(
                                new KeyValuePair<string, object>(tequipdetailEntity.FieldId, id),
                                targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }


        /// <summary>
        /// 获取单个属性值02
        /// <param name="userInfo">当前操作者</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>y属性值</returns>
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            // Holds the value read under an arbitrary one-column condition.
            string strReturn;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // This overload also writes its audit entry before the read.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // The caller's pair is passed as the condition unchanged. The text log
                            // above calls parameter.Value.ToString(), so a pair whose Value is
                            // null throws a NullReferenceException before any connection is
                            // opened.
                            strReturn = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }


        /// <summary>
        /// 获取单个属性值03
        /// <param name="userInfo">当前操作者</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>y属性值</returns>
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            // Holds the value read under a list of conditions.
            string strReturn;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Audit entry written before the read under the label for this overload.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // The list of column/value pairs is forwarded as a whole; how multiple
                            // pairs are combined is decided by the manager.
                            strReturn = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }
        #endregion


        #region 设置属性值

        /// <summary>
        /// 设置属性01
        /// <param name="userInfo">当前操作者</param>
        /// <param name="Id">Id</param>
        /// <param name="parameter">条件</param>
        /// <param name="parameters">需设置参数</param>
        /// <returns>影响的记录数</returns>
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Starts at 0 and is replaced by the manager's count of affected records.
            int intReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no audit entry is written here: the write methods
                    // record their audit entry after the change so it can include the change
                    // description.
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // GetUpdateLog runs before SetProperty, so whatever it reads from the
                            // stored row reflects the values before this update; moving it after
                            // the write would change what the audit text describes.
                            string strContent = manager.GetUpdateLog(id, parameters);
                            // Updates the columns named in parameters on the row with this id and
                            // returns the manager's count of affected records.
                            intReturn = manager.SetProperty(id, parameters);
                            // Written only after a successful update, so a failed write leaves an
                            // exception log but no audit entry; the text combines the id and the
                            // change description.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + strContent);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }

        /// <summary>
        /// 设置属性02
        /// <param name="userInfo">当前操作者</param>
        /// <param name="Id">Id</param>
        /// <param name="parameter">条件</param>
        /// <param name="parameters">需设置参数</param>
        /// <returns>影响的记录数</returns>
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, 
            List<KeyValuePair<string, object>> parameters)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter)
                + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Starts at 0 and is replaced by the manager's count of affected records.
            int intReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // The condition is first resolved to one id string through the id
                            // column, and the update then runs by that id rather than by the
                            // condition itself. So the rows touched are those the manager matches
                            // for this id string, not every row that meets the condition.
                            var id = manager.GetProperty(whereParameter, tequipdetailEntity.FieldId);

                            // Built before the write, for the same before-and-after reason as in
                            // the first overload.
                            var strContent = manager.GetUpdateLog(id, parameters);
                            // Sets the requested columns on the resolved id; the count returned is
                            // the manager's.
                            intReturn = manager.SetProperty(id, parameters);
                            // The audit text uses the resolved id, not the caller's condition, so
                            // the record can be traced to a row.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(),"更新(Id:" + id + ")：" + strContent);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return intReturn;
        }


        /// <summary>
        /// 设置属性03
        /// <param name="userInfo">当前操作者</param>
        /// <param name="Ids">多个Id</param>
        /// <param name="parameter">条件</param>
        /// <param name="parameters">需设置参数</param>
        /// <returns>影响的记录数</returns>
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, 
            List<KeyValuePair<string, object>> parameters)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) 
                + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Accumulates the affected-record counts across all matched ids.
            int intReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // Collects the id of every row matching the conditions, then updates
                            // them one by one. For example, conditions matching ids {"4","8"} give
                            // two GetUpdateLog/SetProperty rounds.
                            string[] getIds = manager.GetProperties(whereParameters, tequipdetailEntity.FieldId);
                            // An empty id array skips the loop, so the method returns 0 and writes
                            // no audit entry.
                            foreach (string id in getIds)
                            {
                                string strContent = manager.GetUpdateLog(id, parameters);
                                // Counts are summed, so three ids each reporting 1 return 3.
                                intReturn += manager.SetProperty(id, parameters);
                                // One audit entry per id, each with its own change description.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:"+id + ")：" + strContent);
                            }
                        }
                        catch (Exception exception)
                        {
                            // This overload opens no transaction, so when one id's update throws,
                            // the updates already made for earlier ids are not undone by this
                            // method.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }


        /// <summary>
        /// 设置属性04
        /// <param name="userInfo">当前操作者</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">需设置参数</param>
        /// <returns>影响记录数</returns>
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, 
            KeyValuePair<string, object> parameter)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values)
                + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            // Accumulates counts over every id matched by name and values.
            int intReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction starts before the id lookup, so lookup and updates
                            // run in one transaction on the business helper. Audit entries go
                            // through the user-center helper and are not part of it.
                            dbHelper.BeginTransaction();
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // Finds the ids of rows whose name column has one of the values. For
                            // example, name "Code" with values {"A","B"} collects the ids of rows
                            // coded A or B.
                            string[] getIds = manager.GetProperties(name, values, tequipdetailEntity.FieldId);
                            foreach (string id in getIds)
                            {
                                // Uses the single-pair overloads of GetUpdateLog and SetProperty,
                                // because this method updates exactly one column.
                                string strContent = manager.GetUpdateLog(id, parameter);
                                // Each id's count is added; an empty match leaves the loop
                                // unentered and the result at 0.
                                intReturn += manager.SetProperty(id, parameter);
                                // The audit entry is written inside the loop, so each updated id
                                // gets its own record before the commit.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:"+id+ ")：" + strContent);
                            }
                            // Committed only after every id was updated, so the business changes
                            // succeed or fail together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes every update made so far in this call before the failure is
                            // logged. Audit entries already written for earlier ids remain in the
                            // user-center database.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }


        /// <summary>
        /// 设置属性05
        /// <param name="userInfo">当前操作者</param>
        /// <param name="name">源字段</param>
        /// <param name="values">源值</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响记录数</returns>
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) 
                + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Accumulates counts over all ids processed in the loop.
            int intReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Lookup and updates share one business transaction, as in the
                            // single-pair variant.
                            dbHelper.BeginTransaction();
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);

                            string[] getIds = null;
                            // A lowercase comparison picks the path. For name "Id" or "ID", the
                            // values are taken as ids directly, and null entries become null ids.
                            // Any other name, such as "Code" with {"X1"}, first looks up the
                            // matching ids. A null name throws here inside the try, so the
                            // transaction is rolled back.
                            if (name.ToLower() != "id")
                                getIds = manager.GetProperties(name, values, tequipdetailEntity.FieldId);
                            else
                                getIds = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            
                            // When values are used as ids directly, the loop runs once per
                            // supplied value, duplicates included, and whether each exists is left
                            // to the manager.
                            foreach (string id in getIds)
                            {
                                // The change description is built before each write so it reflects
                                // the row before the update.
                                string strContent = manager.GetUpdateLog(id, parameters);
                                // Uses the list overload, so each id gets every column in
                                // parameters in one call.
                                intReturn += manager.SetProperty(id, parameters);
                                // One audit entry per id, written before the final commit.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:"+id + ")：" + strContent);
                            }
                            // Commits the whole batch after the loop.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // A failure on any id rolls back all updates in this call.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }


        /// <summary>
        /// 批量更新 设置属性07
        /// <param name="userInfo">当前操作者</param>
        /// <param name="ids">源值数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值数组</param>
        /// <returns>影响记录数</returns>
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) 
                + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // Sum of the per-id counts in the paired update loop.
            int intReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // This start record is written before validation, so even a call rejected for
                    // mismatched array lengths leaves an audit entry.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);

                            // ids and updateValues are paired by position and must have equal
                            // length. For example, ids {"7","9"} with {"A"} throws here, while ids
                            // {"7","9"} with {"A","B"} sets the column to A on 7 and B on 9.
                            if (ids.Length != updateValues.Length)
                            {
                                // The exception is logged here and then thrown into the
                                // surrounding catch blocks, which handle it like any other
                                // failure.
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                                throw exception;
                            }

                            // The transaction begins only after the length check passes, so a
                            // rejected call runs no updates.
                            dbHelper.BeginTransaction();
                            // Position counter that keeps each id matched to the value at the same
                            // index.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The change description for this single column is built before
                                // the write, so it reflects the stored value before the update.
                                string strContent = manager.GetUpdateLog(id,
                                        new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Each row gets its own value; the affected counts are summed, so
                                // two ids each reporting 1 return 2.
                                intReturn += manager.SetProperty(id,
                                    new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // One audit entry per id, holding its change description.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:"+id+ ")：" + strContent);
                                // Advances in step with the foreach so the next id reads the next
                                // value.
                                i++;
                            }
                            // Commits after the last pair, so either all the paired updates stand
                            // or, on failure, none do.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }

        /// <summary>
        /// 根据编码更新 设置属性08
        /// <param name="userInfo">当前操作者</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值数组</param>
        /// <returns>影响记录数</returns>
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes)
                + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // Sum of the counts returned for each code.
            int intReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // The transaction is begun after the manager is built on the same
                            // helper and before the first update, so all code-based updates share
                            // it.
                            dbHelper.BeginTransaction();
                            // Position counter pairing codes with updateValues.
                            int i = 0;
                            // There is no length check here. updateValues must hold at least as
                            // many items as codes, otherwise updateValues[i] throws
                            // IndexOutOfRangeException and the batch is rolled back. Extra values
                            // beyond the last code are ignored.
                            foreach (string code in codes)
                            {
                                // The update goes straight through the code condition, with no id
                                // lookup and no GetUpdateLog, so the audit text below records the
                                // code, the field and the new value instead of a change
                                // description.
                                intReturn += manager.SetProperty(new KeyValuePair<string, object>(tequipdetailEntity.FieldCode, code),
                                    new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // One audit entry per code, written before the final commit.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" +
                                    updateField + "）：" + updateValues[i]);
                                // Keeps the value index aligned with the code being processed.
                                i++;
                            }
                            // All code-based updates commit together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes every update made in this call when any one fails.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }


        #endregion


        #region 获取属性数组

        /// <summary>
        /// 获取属性数组01
        /// <param name="userInfo">当前操作者</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">条件值数组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性数组</returns>
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            // Holds the column values returned for all rows matching the condition.
            string[] strArrayReturn;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Audit entry written before the read under the label for this overload.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // Reads targetField from each row whose fieldName column matches one
                            // of the values. For example, fieldName FieldCode with codes {"A","B"}
                            // and targetField FieldId gives those rows' ids, which is how
                            // BatchSetDeleteByCodes uses it.
                            strArrayReturn = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strArrayReturn;
        }

        /// <summary>
        /// 获取属性数组02
        /// <param name="userInfo">当前操作者</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性数组</returns>
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) 
                + "，获取列值数组：" + targetField);

            // Holds the column values returned for rows matching all the given pairs.
            string[] strArrayReturn;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Audit entry written before the read under the label for this overload.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // Forwards the condition list and the target column; combining the
                            // pairs and handling an empty list are left to the manager.
                            strArrayReturn = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strArrayReturn;
        }

        #endregion


        #region 增、删、改方法

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">输出状态</param>
        /// <param name="statusMessage">输出信息</param>
        /// <returns>新增是否成功</returns>
        public string Add(BaseUserInfo userInfo, tequipdetailEntity entity, out string statusCode,
            out string statusMessage)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // Starts empty and receives the string the manager returns for the new row, which the
            // audit text records as its Id.
            string strReturn = string.Empty;
            // Both out values must be assigned before a normal return. statusMessage is assigned
            // only inside the inner try, which the compiler accepts because every other path
            // throws.
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // Inserts the entity and keeps the returned key for the result and the
                            // audit text.
                            strReturn = manager.AddEntity(entity);
                            // The status code is the enum member's name as a string, and it is set
                            // only after the insert returns.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message is looked up from that code string through the manager.
                            statusMessage = manager.GetStateMessage(statusCode);

                            // The audit entry is written after the insert, so a failed insert
                            // leaves only an exception log.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "新增实体",
                                MethodBase.GetCurrentMethod(), "新增，Id（" + strReturn + ")");
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">输出状态</param>
        /// <param name="statusMessage">输出信息</param>
        /// <returns>更新是否成功</returns>
        public int Update(BaseUserInfo userInfo, tequipdetailEntity entity, out string statusCode, out string statusMessage)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            // Starts at 0 and is replaced by the manager's count of affected records.
            int intReturn = 0;
            statusCode = string.Empty;
            // Holds the change description computed before the update.
            string strUpdateLog = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // Computed from the incoming entity before UpdateEntity runs, so
                            // whatever it reads from the stored row reflects the values before the
                            // write.
                            strUpdateLog = manager.GetUpdateLog(entity);
                            // Writes the entity and keeps the affected-record count as the result.
                            intReturn = manager.UpdateEntity(entity);
                            // Update status is set only after UpdateEntity returns without
                            // throwing.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit text combines the entity's Id with the change description
                            // computed before the write.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strUpdateLog);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }

        /// <summary>
        /// 设置删除状态01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>是否删除成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            // Starts at 0 and receives the count returned by manager.SetDeleted.
            int intReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Unlike the update methods, the delete methods write the audit entry before
                    // the change runs, so the entry records the request even if marking the row
                    // fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id +"）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // Marks the row with this id as deleted through the manager and
                            // returns its count, passing false as the second argument.
                            intReturn = manager.SetDeleted(id, false);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }


        /// <summary>
        /// 设置删除状态02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>是否删除成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            // Starts at 0 and receives the manager's count.
            int intReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // This audit text also calls parameter.Value.ToString(), but a null Value has
                    // already failed in the text log above before reaching here.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // The single pair is wrapped in a one-element array so the array-based
                            // SetDeleted overload can be reused.
                            intReturn = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }



        /// <summary>
        /// 设置删除状态03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <returns>是否删除成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            // Starts at 0 and receives the manager's count.
            int intReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The audit text renders the whole condition list through
                    // ConvertUtil.ParametersToString, so the record shows every pair used.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // The list is forwarded with false as the second argument, as in the
                            // id-based variant.
                            intReturn = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }

        /// <summary>
        /// 设置删除状态04
        /// </summary>
        /// <param name="userInfo">当前操作者</param>
        /// <param name="code">编号</param>
        /// <returns>是否删除成功</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            // Starts at 0 and receives the manager's count.
            int intReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // Builds a one-element condition on the code column and reuses the
                            // array-based SetDeleted overload. For example, code "E01" flags the
                            // rows whose code column is E01.
                            intReturn = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tequipdetailEntity.FieldCode, code) });
                            // In this method the audit entry is written after the change, unlike
                            // the other delete methods, so a failed delete leaves no audit entry
                            // here.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }
        #endregion


        #region 批量操作方法

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">输出状态</param>
        /// <param name="statusMessage">输出信息</param>
        /// <returns>新增是否成功</returns>
        public string BatchAdd(BaseUserInfo userInfo, tequipdetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            // Overwritten on every loop pass, so the method returns the key of the last entity
            // added; an empty array returns the empty string.
            string strReturn = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction covers all inserts, so a failure on any entity
                            // undoes the earlier ones.
                            dbHelper.BeginTransaction();
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            foreach (tequipdetailEntity entity in entities)
                            {
                                // Each insert's returned key replaces the previous one in
                                // strReturn.
                                strReturn = manager.AddEntity(entity);
                                // Each entity gets its own audit entry with its new key; these
                                // records are not part of the business transaction.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量新增实体",
                                    MethodBase.GetCurrentMethod(), "Id（" + strReturn + "）");
                            }

                            // Status is set after the loop, so an empty array still reports OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Committed after the status values are set, so a commit failure
                            // reaches the catch and rolls back.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back every insert from this call before the failure is logged
                            // and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strReturn;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">输出状态</param>
        /// <param name="statusMessage">输出信息</param>
        /// <returns>更新是否成功</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tequipdetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            // Sum of the counts returned by UpdateEntity across the batch.
            int intReturn = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction covers every entity update in the batch.
                            dbHelper.BeginTransaction();
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            foreach (tequipdetailEntity entity in entities)
                            {
                                // The change description is built per entity before its update, so
                                // whatever it reads reflects the row before that write.
                                string strUpdateLog = manager.GetUpdateLog(entity);
                                // Counts are summed, so three entities each reporting 1 return 3,
                                // and an empty array returns 0.
                                intReturn += manager.UpdateEntity(entity);
                                // One audit entry per entity, combining its Id with the change
                                // description.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量更新实体",
                                    MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + strUpdateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // All entity updates commit together after status has been set.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Any failing entity rolls back the whole batch.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }

        /// <summary>
        /// 批量设置为删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id数组</param>
        /// <returns>删除是否成功</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            // Receives the single count returned for the whole id array.
            int intReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The audit entry lists all requested ids and is written before the change.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // The transaction wraps one array-based manager call, so the ids are
                            // flagged together or not at all.
                            dbHelper.BeginTransaction();
                            // The ids array is forwarded in one call with false as the second
                            // argument; the count returned is whatever the manager reports for the
                            // whole array.
                            intReturn = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }

        /// <summary>
        /// 批量根据编码设置为删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>删除是否成功</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int intReturn = 0;
            // Holds the ids resolved from the codes so the audit text can list them after the
            // commit.
            string[] ids = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // Codes are translated into ids before the transaction begins, so this
                            // lookup runs outside it.
                            ids = manager.GetProperties(tequipdetailEntity.FieldCode, codes, tequipdetailEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // The resolved ids are flagged inside the transaction in a single
                            // call.
                            intReturn = manager.SetDeleted((string[])ids, false);
                            dbHelper.CommitTransaction();
                            // Written only after a successful commit, and it lists the resolved
                            // ids rather than the codes the caller sent.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception exception)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return intReturn;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="cardEntity">无线卡实体</param>
        /// <param name="statusCode">输出状态</param>
        /// <param name="statusMessage">输出信息</param>
        /// <returns>更新是否成功</returns>
        public int Update(BaseUserInfo userInfo, tequipdetailEntity entity, cardEntity cardEntity, out string statusCode, out string statusMessage)
        {
            //调用请求统计
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //记录调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            // Receives affected-record counts; the card update below replaces the equipment count,
            // so the value returned is the card update's count.
            int intReturn = 0;
            statusCode = string.Empty;
            string strUpdateLog = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // One business transaction covers both the equipment update and the
                            // card update, so they commit or roll back together.
                            dbHelper.BeginTransaction();
                            //更改设备
                            tequipdetailManager manager = new tequipdetailManager(dbHelper, userInfo);
                            // The change description covers only the equipment entity and is built
                            // before its update.
                            strUpdateLog = manager.GetUpdateLog(entity);
                            // Writes the equipment entity inside the transaction.
                            intReturn = manager.UpdateEntity(entity);

                            //更改无线卡
                            cardManager cardManager = new cardManager(dbHelper, userInfo);
                            // Uses the same helper, and so the same transaction, for the card
                            // entity; this assignment replaces intReturn with the card update's
                            // count.
                            intReturn = cardManager.UpdateEntity(cardEntity);
                            // Committed before status and audit are set, so the audit entry below
                            // is written only after both updates succeeded.
                            dbHelper.CommitTransaction();

                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit text describes only the equipment change; the card change
                            // has no change description of its own here.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strUpdateLog);

                        }
                        catch (Exception exception)
                        {
                            // Undoes both updates when either one, or the commit, throws.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            //方法结束，调试统计
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the count from the card update, as assigned last inside the transaction.
            return intReturn;
        }


        #endregion
    }
}
