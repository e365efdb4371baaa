/*
 * Exposes the tCardResCountHis table as a WCF service whose operations read, page, update, add and
 * soft-delete its rows on the business database, through tCardResCountHisManager or, for paging,
 * DbLogic. Every operation has the same shape: StartDebug, a LogUtil trace line, open a helper on
 * the user-center database, open a nested helper on the business database, do the work, close both
 * in finally blocks, then EndDebug. The user-center helper is used only for BaseLogManager
 * operation entries and BaseExceptionManager exception records, never for the table itself. The
 * class keeps no state that changes between calls: each call builds its own helpers and manager.
 * Several of the multi-row writes wrap their business-database work in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.ServiceModel;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tCardResCountHis
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tCardResCountHisService : MarshalByRefObject, ItCardResCountHisService, ItCardResCountHisServiceAuto
    {

        /// <summary>
        /// Passed as the service name to every BaseLogManager entry, and written into every LogUtil
        /// trace line except the one in the first GetDataTable overload. It is never reassigned.
        /// </summary>
        private string serviceName = "tCardResCountHis";

        /// <summary>
        /// Both connection strings are read from BaseSystemInfo once, when the instance is
        /// constructed, so an existing instance does not see a later change there. This one points
        /// at the user-center database, which every method here uses only for operation and
        /// exception logging.
        /// </summary>
        readonly private string UserCenterDbConnection = DotNet.Utilities.BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Points at the business database that holds the tCardResCountHis rows. Every manager and
        /// DbLogic call in this class runs on a helper opened with this string.
        /// </summary>
        readonly private string BusinessDbConnection = DotNet.Utilities.BaseSystemInfo.BusinessDbConnection;

        #region ItCardResCountHisService 成员
        #region 取数据表
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="fieldName">索引字段</param>
        /// <param name="values">条件值; as:new string[ ]{"a","b"}</param>
        /// <returns></returns>
        public System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // Placeholder that the manager's result replaces. Any failure rethrows instead of
            // returning, so callers only ever receive the manager's table, renamed below.
            System.Data.DataTable returnValue = new System.Data.DataTable(tCardResCountHisEntity.TableName);
            // The factory picks the provider from UserCenterDbType. The using block disposes the
            // helper even when a catch below rethrows, so the connection object does not outlive
            // the call.
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Opened first because the operation log and every exception record in this
                    // method are written through dbHelper.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // A second, independent helper for the business database. Its provider comes
                    // from BusinessDbType, so the two databases can be of different kinds.
                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            // The open sits inside the inner try, so a failure to reach the
                            // business database is recorded in the user-center database before it
                            // propagates.
                            helperBusiness.Open(BusinessDbConnection);
                            // The manager is bound to helperBusiness and the caller's userInfo. It
                            // is created per call and is not used after this using block ends.
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Selects the rows whose fieldName column holds any of values, ordered
                            // by FieldSortCode. This overload takes no sort argument, so that
                            // order cannot be changed by the caller. Example: fieldName =
                            // FieldCode, values = {"a","b"} returns the rows coded a or b.
                            returnValue = manager.GetDataTable(fieldName, values,
                                tCardResCountHisEntity.FieldSortCode);
                            // Renames the result to the entity's table name, whatever name the
                            // manager gave it, so callers see the same table name from every
                            // GetDataTable overload.
                            returnValue.TableName = tCardResCountHisEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The rethrown exception leaves this inner try and passes through the
                            // outer catch, which hands it to LogException again before it leaves
                            // the method.
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and failure alike and before the outer finally, so
                            // the business connection closes before the user-center connection, in
                            // reverse order of opening.
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // The class is marked IncludeExceptionDetailInFaults, so an exception that
                    // leaves this WCF operation carries its details back to the client in the
                    // fault.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection after the nested business block has
                    // finished, whether or not anything threw.
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Reached only when no exception escaped, so a failed call never pairs its StartDebug
            // with an EndDebug. debugStartTime is the value StartDebug returned at entry.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="selectField">目标字段</param>
        /// <param name="whereSql">查询条件SQL</param>
        /// <param name="sort">排序列名</param>
        /// <returns></returns>
        public System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode, so callers may leave it out.
            // Example: sort = "" becomes FieldSortCode, while sort = "Id DESC" passes through
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tCardResCountHisEntity.FieldSortCode;
            }

            // Replaced by the manager's table on success. The caller gets a table named after the
            // entity either way.
            System.Data.DataTable returnValue = new System.Data.DataTable(tCardResCountHisEntity.TableName);
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Opening the user-center database comes before the log entry below, which
                    // writes through this connection.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // selectField, whereSql and sort are handed to the manager exactly as
                            // received. This method builds no SQL of its own, so whereSql reaches
                            // the manager as the caller wrote it.
                            returnValue = manager.GetDataTable(selectField, whereSql, sort);
                            // Same renaming as in the other GetDataTable overloads, so callers can
                            // rely on one table name.
                            returnValue.TableName = tCardResCountHisEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Passes on to the outer catch, which records the exception again and
                            // rethrows it to the WCF caller.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether the query succeeded or threw.
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Skipped when an exception escapes, because it sits after the using block rather than
            // in a finally.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="parameters">键值对</param>
        /// <param name="selectField">目标字段</param>
        /// <param name="sort">排序字段</param>
        /// <returns></returns>
        public System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the whereSql overload: a null or empty sort becomes FieldSortCode
            // before the query.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tCardResCountHisEntity.FieldSortCode;
            }

            // Empty table named after the entity, overwritten by the manager's result below.
            System.Data.DataTable returnValue = new System.Data.DataTable(tCardResCountHisEntity.TableName);
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // The user-center connection must be open before the operation log below and
                    // any exception record can be written.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            // Opened inside the inner try, so an unreachable business database is
                            // logged through dbHelper before the exception moves on.
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // The manager's argument order differs from this method's signature:
                            // selectField comes first, then the list of key/value conditions, then
                            // sort.
                            returnValue = manager.GetDataTable(selectField, parameters, sort);
                            // Renames the result so all three GetDataTable overloads return a
                            // table with the same name.
                            returnValue.TableName = tCardResCountHisEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Closes the timing started by StartDebug at entry. Only a call that returned normally
            // gets here.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        #endregion

        #region 取分页数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="recordCount">记录数</param>
        /// <param name="selectField">取地段</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页记录数</param>
        /// <returns>
        /// 数据表
        /// </returns>
        public System.Data.DataTable GetDataTableByPage(DotNet.Utilities.BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize,
            string selectField = null, string whereSql = null, string group = null)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // No sort fallback here: sort is passed on exactly as given, unlike in the non-paged
            // GetDataTable overloads.
            System.Data.DataTable returnValue = new System.Data.DataTable(tCardResCountHisEntity.TableName);
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Needed before the operation log entry below, which is written through
                    // dbHelper.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            // Paging goes straight to DbLogic, not through the manager. It
                            // receives the table name and FieldId together with sort, pageIndex,
                            // pageSize, selectField, whereSql and group. recordCount is an out
                            // argument, so DbLogic must assign it on every normal return.
                            returnValue = DbLogic.GetDataTableByPage(helperBusiness, out recordCount,
                                tCardResCountHisEntity.TableName, tCardResCountHisEntity.FieldId, sort, pageIndex, pageSize,
                                selectField, whereSql, group)
                                ;
                            // Renames whatever table DbLogic returned to the entity's table name.
                            returnValue.TableName = tCardResCountHisEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Rethrown to the outer catch. recordCount does not reach the caller
                            // on this path, because the call ends with an exception.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the paged query, whether it
                            // succeeded or threw.
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Reached only after both connections are closed and nothing threw.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        #endregion

        #region 取实体
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>对象</returns>
        public tCardResCountHisEntity GetEntity(DotNet.Utilities.BaseUserInfo userInfo, string id)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Stays null unless the manager returns an entity. Whatever GetEntity gives back for
            // an unknown id is returned unchanged, with no null check here.
            tCardResCountHisEntity returnValue = null;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // The operation log entry below is written before the lookup, so the attempt
                    // is recorded even if the lookup fails.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Looks the row up by its id string. The manager does the conversion
                            // and the query.
                            returnValue = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Second place where the exception is recorded before it reaches the WCF
                    // caller.
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        /// <summary>
        /// 按编号取实体
        /// </summary>		
        /// <param name="code">编码</param>
        /// <returns>对象</returns>
        public tCardResCountHisEntity GetEntityByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            // Stays null unless the manager finds an entity for the code.
            tCardResCountHisEntity returnValue = null;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Opened before the operation log below, which is written through this
                    // connection.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Matches on the Code column instead of the Id, through the manager's
                            // dedicated lookup.
                            returnValue = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrows to the WCF caller after recording the exception through dbHelper.
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        #endregion

        #region 数据项及编号
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>Id</returns>
        public string GetIdByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Defaults to string.Empty but is overwritten by whatever GetProperty returns, which
            // may differ from empty when no row matches.
            string returnValue = string.Empty;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Opened before the business database so the operation log entry below can be
                    // written first.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // A single-key GetProperty call: the condition is FieldCode = code and
                            // the column read is FieldId. Example: code "A1" returns the Id column
                            // of the row whose Code is A1.
                            returnValue = manager.GetProperty(
                                new KeyValuePair<string, object>(tCardResCountHisEntity.FieldCode, code),
                                tCardResCountHisEntity.FieldId
                                );
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection before control returns to the outer
                            // block.
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends the debug timing only for calls that finished without an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        /// <summary>
        /// 按编号取Name
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>名称</returns>
        public string GetNameByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            // Overwritten by the manager's result. It starts as string.Empty so it has a value
            // before the query.
            string returnValue = string.Empty;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Required before the operation log entry below and any exception record.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Same lookup shape as GetIdByCode, but the column read is FieldName.
                            // The condition is still FieldCode = code.
                            returnValue = manager.GetProperty(
                                new KeyValuePair<string, object>(tCardResCountHisEntity.FieldCode, code),
                                tCardResCountHisEntity.FieldName
                                );
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrows after the second recording of the exception.
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="Id">编号</param>
        /// <returns>名称</returns>
        public string GetNameById(DotNet.Utilities.BaseUserInfo userInfo, string Id)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            // Overwritten by the manager's answer. It starts empty so the variable is assigned
            // before the connections open.
            string returnValue = string.Empty;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // The user-center database must be open before the log entry below is written.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Condition FieldId = Id, target column FieldName. This is the same
                            // call GetProperty01 would make with targetField = FieldName.
                            returnValue = manager.GetProperty(
                                new KeyValuePair<string, object>(tCardResCountHisEntity.FieldId, Id),
                                tCardResCountHisEntity.FieldName
                                );
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends the debug timing. Calls that threw never get here.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        #endregion

        #region 取一个属性
        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="targetField">目标字段</param>
        public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, string targetField)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            // Replaced by the manager's result on success.
            string returnValue = string.Empty;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Opened first so the operation log entry and any exception record have a
                    // connection.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Wraps the id in a FieldId condition, so this overload behaves like
                            // GetProperty02 given that pair.
                            KeyValuePair<string, object> parameter = new KeyValuePair<string, object>(tCardResCountHisEntity.FieldId, id);
                            // targetField is passed through without checking it against the
                            // entity's fields. The manager decides what a column name it does not
                            // know does.
                            returnValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Reached only when both connection blocks completed without throwing.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="parameter">条件键值对</param>
        /// <param name="targetField">目标字段</param>
        public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            // Execution gets here only if the trace line above succeeded. That line calls
            // parameter.Value.ToString(), which throws NullReferenceException for a null value
            // before any connection is opened or logged.
            string returnValue = string.Empty;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Opened before the business database so the log entry below can be written
                    // through it.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Forwards the caller's condition pair and target column unchanged.
                            // The manager returns a single string.
                            returnValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends the timing started at entry, on the normal path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="parameters">键值对</param>
        /// <param name="targetField">目标字段</param>
        public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            // Overwritten by the manager's single-string result.
            string returnValue = string.Empty;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Needed for the operation log entry below and for any exception record.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Passes the whole list of conditions. The result is one string even
                            // when several rows match, so which row supplies it is up to the
                            // manager.
                            returnValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends the debug timing for calls that returned normally.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }

        /// <summary>
        /// 根据id设置列值
        /// </summary>
        /// <param name="id">编码</param>
        /// <param name="parameters">键值对数组</param>        
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Receives the count returned by the manager's SetProperty and is returned unchanged.
            int returnValue = 0;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Unlike the read methods, no operation log is written at this point. This
                    // method logs only after the update has returned, so a failed update leaves
                    // only exception records.
                    dbHelper.Open(UserCenterDbConnection);

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // The change description is built before the update runs, so whatever
                            // GetUpdateLog reads from the row reflects its state before this call
                            // changes it.
                            string logInfo = manager.GetUpdateLog(id, parameters);
                            // Applies every key/value pair in parameters to the row with this id.
                            returnValue = manager.SetProperty(id, parameters);

                            // 添加日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo,
                                serviceName, "设置属性01", MethodBase.GetCurrentMethod(),
                                "更新 (Id:" + id + ")：" + logInfo);
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Rethrown to the outer catch. No operation log entry was written,
                            // because the Add call below the update was never reached.
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Reached only on success, after both connections are closed.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">键值对</param>
        /// <returns></returns>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Holds the manager's count for the single resolved id.
            int returnValue = 0;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Opened first. The operation log entry for this update is written through it
                    // only after the update succeeds.
                    dbHelper.Open(UserCenterDbConnection);

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Resolves the condition to one id with GetProperty. Because that call
                            // returns a single string, only one row is updated even if
                            // whereParameter matches more. From here on the flow matches
                            // SetProperty01.
                            string id = manager.GetProperty(whereParameter, tCardResCountHisEntity.FieldId);
                            // Built before the update, like the other SetProperty overloads, so it
                            // is taken from the row as stored before the change.
                            string logInfo = manager.GetUpdateLog(id, parameters);
                            // Updates the row with the resolved id and returns the manager's
                            // count.
                            returnValue = manager.SetProperty(id, parameters);

                            // 添加日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo,
                                serviceName, "设置属性02", MethodBase.GetCurrentMethod(),
                                "更新(Id:" + id + ")：" + logInfo);
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends debug timing for a successful update only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">键值对</param>
        /// <returns></returns>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());


            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Accumulates the counts from each per-id SetProperty call in the loop below.
            int returnValue = 0;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // The operation log entries in the loop are written through this connection,
                    // one per updated id.
                    dbHelper.Open(UserCenterDbConnection);

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Collects the FieldId of every row the manager finds for
                            // whereParameters, then updates them one at a time so each row gets
                            // its own change description and log entry.
                            string[] ids = manager.GetProperties(whereParameters, tCardResCountHisEntity.FieldId);
                            // An empty id array skips the loop and the method returns 0. No
                            // transaction is begun on helperBusiness in this overload, unlike the
                            // object-array overloads below.
                            foreach (string id in ids)
                            {
                                // Taken before the update of this id, so it is built against the
                                // row as it stood before this iteration.
                                string logInfo = manager.GetUpdateLog(id, parameters);
                                // Adds this row's count to the total. Example: three ids that each
                                // report 1 give a return value of 3.
                                returnValue += manager.SetProperty(id, parameters);

                                // 添加日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo,
                                    serviceName, "设置属性03", MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + logInfo);
                            }
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Ids handled before the failing one have already been passed to
                            // SetProperty and logged by the time this rethrow happens.
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends timing after all ids were processed without an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件</param>
        /// <param name="parameter">值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());


            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            // Sum of the per-id update counts inside the transaction.
            int returnValue = 0;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Opened before the business database. The per-id log entries in the loop are
                    // written through it.
                    dbHelper.Open(UserCenterDbConnection);
                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            // The transaction begins before the id lookup, so the lookup and every
                            // per-row update run inside it and are committed or rolled back
                            // together.
                            helperBusiness.BeginTransaction();
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Finds the FieldId of every row whose name column holds one of
                            // values. Example: name = FieldCode, values = {"a","b"} yields the ids
                            // of the rows coded a or b.
                            string[] ids = manager.GetProperties(name, values, tCardResCountHisEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Built for this id before the single-pair update is applied.
                                string logInfo = manager.GetUpdateLog(id, parameter);
                                // Applies the one key/value pair to this id and adds the count to
                                // the total.
                                returnValue += manager.SetProperty(id, parameter);

                                // 添加日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo,
                                    serviceName, "设置属性04", MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + logInfo);
                            }
                            // Commits only after every id has been updated. The log entries
                            // written in the loop go through dbHelper, not helperBusiness, so they
                            // are not part of this transaction.
                            helperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the lookup and every update made so far in this call
                            // before the exception is recorded and rethrown.
                            helperBusiness.RollbackTransaction();

                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            // Carries the exception on to the outer catch, which records it once
                            // more.
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends timing for a call whose transaction committed.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }

        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件</param>
        /// <param name="parameters">值</param>
        /// <returns></returns>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());


            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Sum of the counts returned for each id in the loop.
            int returnValue = 0;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Opened first. The per-id operation log entries below are written through
                    // this connection.
                    dbHelper.Open(UserCenterDbConnection);
                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            // One transaction covers the optional id lookup and every update
                            // below.
                            helperBusiness.BeginTransaction();
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Filled by one of the two branches below before the loop reads it.
                            string[] ids = null;
                            // When name is "id" in any letter case, values are taken as the ids
                            // themselves and no lookup query runs. Example: name = "ID", values =
                            // {7, null} gives ids = {"7", null}. name = "Code" instead queries the
                            // ids of the rows whose Code is in values.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, tCardResCountHisEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each id, including a null produced by the conversion above, goes
                            // through GetUpdateLog and then SetProperty with the full parameter
                            // list.
                            foreach (string id in ids)
                            {
                                // Taken before this id's update, like every other SetProperty
                                // overload here.
                                string logInfo = manager.GetUpdateLog(id, parameters);
                                // Adds this row's count to the running total.
                                returnValue += manager.SetProperty(id, parameters);
                                // 添加日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo,
                                    serviceName, "设置属性05", MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + logInfo);
                            }
                            // Commits the whole batch only after every id has been processed.
                            helperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update of this call before recording the exception.
                            helperBusiness.RollbackTransaction();

                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            // The exception continues to the outer catch and then to the WCF
                            // caller.
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends debug timing only when the transaction committed.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }

        /// <summary>
        /// 批量设置列值
        /// </summary>
        /// <param name="ids">编码</param>
        /// <param name="updateField">对应字段</param>
        /// <param name="updateValues">对应值</param>
        public int SetBatchProperties(DotNet.Utilities.BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids "
                + " in (" + string.Join(",", ids) + "），对应更新（"
                + "列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // Total of the per-id counts. It is returned only when all ids succeed.
            int returnValue = 0;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // The start marker below is logged before the length check, so even a rejected
                    // call leaves it in the operation log.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            // Created before the validation below, though it is first used only
                            // inside the loop.
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. Example: ids = {"a","b"} with updateValues = {"1"} throws
                            // here, before the transaction begins and before any row changes.
                            if (ids.Length != updateValues.Length)
                            {
                                // The message says the source key array and the update value array
                                // differ in count.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");

                                // 记录异常日志
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                // Thrown inside the inner try, so it then reaches the inner catch
                                // and the outer catch like any other failure, where it is recorded
                                // again.
                                throw ex;
                            }
                            // The transaction starts only after validation and covers every per-id
                            // update in the loop.
                            helperBusiness.BeginTransaction();
                            // Tracks the position in ids so that updateValues[i] is paired with
                            // the current id. Example: ids = {"a","b"}, updateValues = {"1","2"}
                            // sets updateField to "1" on a and "2" on b.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The change description for this id, built before the
                                // single-field update is applied.
                                string logInfo = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Updates only updateField on this id, with its paired value, and
                                // adds the count to the total.
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                // 添加日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo,
                                    serviceName, "设置批量属性", MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + logInfo);
                                // Advances in step with the foreach, keeping ids and updateValues
                                // aligned.
                                i++;
                            }
                            // Commits all paired updates at once. The per-id log entries already
                            // went through dbHelper outside this transaction.
                            helperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update of the batch before the exception is
                            // recorded.
                            helperBusiness.RollbackTransaction();

                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends timing after a committed batch.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        /// <summary>
        /// 批量设置列值
        /// </summary>
        /// <param name="codes">键</param>
        /// <param name="updateField">修改的字段</param>
        /// <param name="updateValues">字段对应更新值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(DotNet.Utilities.BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code "
                + " in (" + string.Join(",", codes) + "），对应更新（"
                + "列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // Sum of the counts from the per-code updates.
            int returnValue = 0;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // The per-code log entries in the loop are written through this connection.
                    dbHelper.Open(UserCenterDbConnection);

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // No length check is made here. codes and updateValues are paired by
                            // index i, so a shorter updateValues makes updateValues[i] throw
                            // IndexOutOfRangeException inside the loop, and the catch rolls back
                            // every update made so far. Extra entries in a longer updateValues are
                            // ignored.
                            helperBusiness.BeginTransaction();
                            // Index into updateValues, kept in step with the position in codes.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Uses the manager's condition-based SetProperty with FieldCode =
                                // code, so no id is looked up and no GetUpdateLog description is
                                // produced. The log entry instead records the code, the field and
                                // the new value.
                                returnValue += manager.SetProperty(
                                    new KeyValuePair<string, object>(tCardResCountHisEntity.FieldCode, code),
                                    new KeyValuePair<string, object>(updateField, updateValues[i])
                                    );

                                // 添加日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo,
                                    serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(),
                                    "更新：Code(" + code + ")，字段（"
                                    + updateField + "）：" + updateValues[i]);
                                // Moves to the value paired with the next code.
                                i++;
                            }
                            // Commits the per-code updates together. The log entries were written
                            // through dbHelper, outside this transaction.
                            helperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every per-code update made in this call.
                            helperBusiness.RollbackTransaction();

                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends debug timing for a call that committed.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        #endregion

        #region 取多个属性
        /// <summary>
        /// 取多属性01
        /// </summary>
        /// <param name="fieldName">索引字段</param>
        /// <param name="values">条件值; as:new string[ ]{"a","b"}</param>
        /// <param name="targetField">取值字段</param>
        /// <returns></returns>
        public string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetProperties01，根据条件："
                + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            // An empty array, so the variable has a value before the query. It is replaced by the
            // manager's result on success.
            string[] returnValue = new string[] { };
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Opened first for the operation log entry below.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Returns targetField for every row whose fieldName is in values.
                            // Example: fieldName = FieldCode, values = {"a","b"}, targetField =
                            // FieldId returns the ids of those rows.
                            returnValue = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends timing for a successful lookup.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        /// <summary>
        /// 取多属性02
        /// </summary>
        /// <param name="whereParameters">条件列键值对</param>
        /// <param name="targetField">取值字段</param>
        /// <returns></returns>
        public string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            // Replaced by the manager's array on success.
            string[] returnValue = new string[] { };
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Needed before the operation log entry written just below.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Reads targetField from every row the manager matches for
                            // whereParameters. The condition list is forwarded unchanged.
                            returnValue = manager.GetProperties(whereParameters,
                                targetField
                                );
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Reached only when no exception escaped either block.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        #endregion
        #endregion

        #region 增删改
        #region 单个新增
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>string</returns>
        public string Add(DotNet.Utilities.BaseUserInfo userInfo, tCardResCountHisEntity entity, out string statusCode, out string statusMessage)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：Add");

            // Set to whatever AddEntity returns. That value is also written into the log entry as
            // the Id.
            string returnValue = string.Empty;
            // statusCode starts empty. statusMessage has no default and is assigned only after
            // AddEntity succeeds, which the compiler accepts because every other path ends by
            // throwing.
            statusCode = string.Empty;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // The operation log entry is written through this connection only after the
                    // insert has returned.
                    dbHelper.Open(UserCenterDbConnection);

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Inserts the caller's entity. The returned string becomes this
                            // method's return value.
                            returnValue = manager.AddEntity(entity);
                            // The status is fixed to OKAdd once AddEntity returns without
                            // throwing. Failures reach the caller only as exceptions, never as a
                            // different status code.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager turns the status code into its message text.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // 添加日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo,
                                serviceName, "新增实体", MethodBase.GetCurrentMethod(),
                                "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Neither a status nor a log entry is written on this path. The
                            // exception goes to the outer catch and then to the client.
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            //  业务库     
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    //  用户中心库
                }
            }

            // Ends timing for a completed insert.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        #endregion

        #region 单个修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>成功返回1，失败返回0</returns>
        public int Update(DotNet.Utilities.BaseUserInfo userInfo, tCardResCountHisEntity entity, out string statusCode, out string statusMessage)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：Update");

            // Receives the manager's UpdateEntity result, which is returned unchanged.
            int returnValue = 0;
            statusCode = string.Empty;
            // Declared before the connection blocks and filled only inside the business block.
            string logInfo = string.Empty;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // The operation log entry is written through this connection only after
                    // UpdateEntity returns.
                    dbHelper.Open(UserCenterDbConnection);

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Built before UpdateEntity runs, so the description is taken against
                            // the stored row as it was before this update.
                            logInfo = manager.GetUpdateLog(entity);
                            // Saves the entity through the manager, which decides what counts as
                            // the affected rows.
                            returnValue = manager.UpdateEntity(entity);
                            // The status is OKUpdate whenever UpdateEntity returns without
                            // throwing, whatever count it returned.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // 添加日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo,
                                serviceName, "更新", MethodBase.GetCurrentMethod(),
                                "更新：Id（" + entity.Id.ToString() + "），" + logInfo);
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends timing on the normal path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        #endregion

        #region 单个删除
        /// <summary>
        /// 置删除状态01
        /// </summary>
        /// <param name="id">编码</param> 
        /// <returns>影响行数;具体见StatusCode</returns>
        public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, string id)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            // Receives the manager's count for the soft delete.
            int returnValue = 0;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // The operation log entry below is written before the business call, so the
                    // attempt is recorded even if SetDeleted then fails.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "置删除状态01", MethodBase.GetCurrentMethod(),
                        "Id（" + id + "）");

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Marks the row with this id through the manager. false is passed as
                            // the second argument, as it is in the list- and id-array-based
                            // overloads.
                            returnValue = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }

            }

            // Ends debug timing after both connections are closed.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        /// <summary>
        /// 置删除状态02
        /// </summary>
        /// <param name="parameter">删除条件</param>
        /// <returns>影响行数;具体见StatusCode</returns>
        public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetDeleted02，条件："
                + parameter.Key + "=" + parameter.Value.ToString());

            // As in GetProperty02, a null parameter.Value makes the trace line above throw before
            // this point. The same ToString call also appears in the operation log entry below.
            int returnValue = 0;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Opened first, because the operation log entry with the condition is written
                    // before the delete.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "置删除状态02", MethodBase.GetCurrentMethod(),
                        "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Wraps the single pair in a one-element array so the manager's
                            // condition-array SetDeleted can be used. No false flag is passed in
                            // this form.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends timing for a completed soft delete.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        /// <summary>
        /// 置删除状态03
        /// </summary>
        /// <param name="parameters">键值对数组</param>
        /// <returns>影响行数;具体见StatusCode</returns>
        public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetDeleted03，参数："
                + ConvertUtil.ParametersToString(parameters));

            // Receives the manager's count for the condition-list delete.
            int returnValue = 0;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // The condition list is logged here, before any row is touched.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "置删除状态03", MethodBase.GetCurrentMethod(),
                        "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Passes the whole condition list with false as the second argument.
                            returnValue = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Reached only when neither connection block threw.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>影响行数;具体见StatusCode</returns>
        public int SetDeletedByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");


            // The manager's count for the soft delete by code.
            int returnValue = 0;
            // Same factory call as elsewhere, reached through the shorter Utilities namespace
            // path.
            using (DotNet.Utilities.IDbHelper dbHelper = Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Soft-deletes by FieldCode = code through a one-element condition
                            // array. Unlike SetDeleted01, the operation log entry is written only
                            // after this succeeds.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tCardResCountHisEntity.FieldCode, code) });

                            // 添加日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo,
                                serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(),
                                "编号：" + code);

                        }
                        catch (Exception ex)
                        {
                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends debug timing for a successful delete by code.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        #endregion

        #region 批量新增
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entities">实体集合</param>
        /// <returns>string</returns>		
        public string BatchAdd(BaseUserInfo userInfo, tCardResCountHisEntity[] entities, out string statusCode, out string statusMessage)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：BatchAdd");

            // Holds the result of the last AddEntity only, because each iteration overwrites it.
            // With an empty entities array it stays string.Empty, while the status still becomes
            // OKAdd.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            // One transaction covers every insert, so a single failing entity
                            // rolls back all earlier inserts of this call.
                            helperBusiness.BeginTransaction();
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            foreach (tCardResCountHisEntity entity in entities)
                            {
                                // Inserts one entity. Its result is logged as the Id and then
                                // replaced in the next iteration.
                                returnValue = manager.AddEntity(entity);
                                // 添加日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo,
                                    serviceName, "批量新增实体", MethodBase.GetCurrentMethod(),
                                    "Id（" + returnValue + "）");
                            }
                            // Status and message are set before the commit. If CommitTransaction
                            // throws, the catch rolls back and the exception reaches the caller
                            // instead of these values.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits all inserts together. The per-entity log entries went
                            // through dbHelper and are not part of this transaction.
                            helperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert of this batch before recording the exception.
                            helperBusiness.RollbackTransaction();

                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends timing after a committed batch insert.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        #endregion

        #region 批量修改
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="entities">实体集合</param>
        /// <returns>成功返回1，失败返回0</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tCardResCountHisEntity[] entities, out string statusCode, out string statusMessage)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：BatchUpdate");

            // Accumulates the UpdateEntity results across entities. Example: three entities that
            // each return 1 give 3.
            int returnValue = 0;
            statusCode = string.Empty;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            // A single transaction spans every entity update in the loop.
                            helperBusiness.BeginTransaction();
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            foreach (tCardResCountHisEntity entity in entities)
                            {
                                // Built for this entity before its update is applied, so it
                                // reflects the stored row before the change.
                                string logInfo = manager.GetUpdateLog(entity);
                                // Adds this entity's update count to the total returned to the
                                // caller.
                                returnValue += manager.UpdateEntity(entity);
                                // 添加日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo,
                                    serviceName, "批量更新实体", MethodBase.GetCurrentMethod(),
                                    "Id：" + entity.Id + "，" + logInfo);
                            }
                            // OKUpdate is reported once every entity's update has returned, even
                            // if some returned 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits the whole batch. The log entries were written through
                            // dbHelper outside this transaction.
                            helperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every entity update made so far in this call.
                            helperBusiness.RollbackTransaction();

                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends debug timing for a committed batch update.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        #endregion

        #region 批量删除
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="ids">编号</param>		
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids："
                + string.Join(",", ids));

            // The manager's count for the batch soft delete.
            int returnValue = 0;
            using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Opened first, because the full id list is logged before the business
                    // database is touched.
                    dbHelper.Open(UserCenterDbConnection);

                    // 添加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo,
                        serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(),
                        "Id：" + string.Join(",", ids));

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // The transaction begins after the manager is created and wraps the
                            // single batch SetDeleted call, which receives the whole id array at
                            // once.
                            helperBusiness.BeginTransaction();
                            // Soft-deletes every id in one manager call, with false as the second
                            // argument.
                            returnValue = manager.SetDeleted(ids, false);
                            helperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the batch delete before recording the exception.
                            helperBusiness.RollbackTransaction();

                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends timing after the delete has committed.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        /// <summary>
        /// 根据编码批量置删除状态
        /// </summary>
        /// <param name="codes">编码</param>		
        public int BatchSetDeleteByCodes(DotNet.Utilities.BaseUserInfo userInfo, string[] codes)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 添加接口方法调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));


            // The manager's count for the soft delete of the resolved ids.
            int returnValue = 0;
            // Declared outside the connection blocks, but it is only assigned and read inside the
            // business block.
            string[] ids = null;
            using (DotNet.Utilities.IDbHelper dbHelper = Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // The log entry for this method is written through this connection after the
                    // commit, and lists the resolved ids rather than the codes.
                    dbHelper.Open(UserCenterDbConnection);

                    using (DotNet.Utilities.IDbHelper helperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            helperBusiness.Open(BusinessDbConnection);
                            tCardResCountHisManager manager = new tCardResCountHisManager(helperBusiness, userInfo);
                            // Codes are translated to ids with GetProperties before the
                            // transaction begins. Example: codes = {"a","b"} yields the ids of the
                            // rows coded a or b.
                            ids = manager.GetProperties(
                                tCardResCountHisEntity.FieldCode, codes, tCardResCountHisEntity.FieldId);
                            // The transaction covers only the SetDeleted call, not the code-to-id
                            // lookup above it.
                            helperBusiness.BeginTransaction();
                            // Soft-deletes the resolved ids in one call, with false as the second
                            // argument.
                            returnValue = manager.SetDeleted(ids, false);
                            // Commits before the log entry is written, so the log records only
                            // deletes that were committed.
                            helperBusiness.CommitTransaction();

                            // 添加日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo,
                                serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(),
                                "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Undoes the batch delete if SetDeleted or the commit threw.
                            helperBusiness.RollbackTransaction();

                            // 记录异常日志
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();

                            // 业务库
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 记录异常日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                    // 用户中心库
                }
            }

            // Ends debug timing for a committed delete by codes.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // 返回
            return returnValue;
        }
        #endregion

        #endregion
    }
}
