/*
 * Exposes rent-record reads and writes as a remotable service in which every public method follows
 * the same shape. It first opens a user-center database helper, which is used for audit entries
 * and exception logging. Inside that, it opens a business-database helper and, in most methods,
 * builds a RentRecordListManager over it to run the actual query or write. Returned DataTables are
 * renamed to the entity's table name, and multi-row loops run in one business transaction in
 * SetProperty04/05 and the batch methods, but not in SetProperty03. Exceptions are logged through
 * the user-center helper and rethrown, and both helpers are closed in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 租赁记录（如：流水号[可用来关联钱包流水]、借书时间、归还时间、续租时间、图书ISBN、图书条码、状态标志、借书用户Id、借书用户编号、借书用户账户ID、借书用户账户姓名、图书名称、图书承租价格、图书原价、押金金额[=32-32/原价*承租价格]、结算状态[有续租时为未结算]等）扩展服务。
    /// </summary>
    [System.ServiceModel.ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class RentRecordListService : System.MarshalByRefObject, IRentRecordListService, IRentRecordListServiceAuto
    {
        /// <summary>
        /// Service label used in the text log lines and passed to every BaseLogManager.Add call, so
        /// audit entries written by this class are grouped under this value; changing it changes
        /// how existing and new audit rows are labelled.
        /// </summary>
        private string serviceName = "RentRecordList";

        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 租赁记录（如：流水号[可用来关联钱包流水]、借书时间、归还时间、续租时间、图书ISBN、图书条码、状态标志、借书用户Id、借书用户编号、借书用户账户ID、借书用户账户姓名、图书名称、图书承租价格、图书原价、押金金额[=32-32/原价*承租价格]、结算状态[有续租时为未结算]等）服务构造
        /// </summary>
        public RentRecordListService()
        {
        }

        #region public System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values) 获取数据表01 (非自动生成)
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The int returned here is handed back to EndDebug just before the return; because
            // EndDebug sits after the using block, an exception that escapes skips it, so only
            // successful calls reach the end of the debug bracket.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The values array must be non-null, because string.Join throws ArgumentNullException
            // on a null array before any database work starts; for values {"a","b"} the text reads
            // "fieldName in (a,b)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // 取得数据表
            System.Data.DataTable dtReturn = new System.Data.DataTable(RentRecordListEntity.TableName);
            // The user-center helper is opened first and outlives the business helper, so that any
            // failure inside the business block can still be written to the exception log through
            // it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // If opening the user-center connection fails, the business helper is never
                    // created and the outer catch handles the exception.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // For this read the audit entry is written before the business query runs, so
                    // a call is recorded even when the query itself later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // The nested using disposes the business helper before control returns to the
                    // outer block, which keeps the user-center helper available for the outer
                    // catch.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opening happens inside the inner try, so a failed business
                            // connection is logged and the finally still calls Close on this
                            // helper.
                            dbHelper.Open(BusinessDbConnection);
                            // A new manager is bound to this call's helper and user, so no manager
                            // or connection state is shared between calls to the service.
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // The ordering is fixed to the entity's sort-code column here; unlike
                            // the other GetDataTable overloads, the caller has no sort argument to
                            // override it.
                            dtReturn = manager.GetDataTable(fieldName, values, RentRecordListEntity.FieldSortCode);
                            // The table name is set again after the manager returns, so the result
                            // always carries the entity's table name; a DataTable needs a
                            // non-empty TableName to be serialized, which matters when it is sent
                            // across the service boundary.
                            dtReturn.TableName = RentRecordListEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrowing after logging hands the exception to the outer catch,
                            // which logs through the same user-center helper before passing it on
                            // to the caller.
                            throw ex;
                        }
                        finally
                        {
                            // Runs whether the query succeeded or threw, so the business
                            // connection is closed before the using statement disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                { 
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // This catch sees both exceptions rethrown from the inner block and failures
                    // from opening the user-center connection or writing the audit entry.
                    throw ex;
                }
                finally
                {
                // Closes the user-center connection on every path, after the inner block has
                // already closed the business connection.
                userCenterDbHelper.Close();
                }
            }
            // Reached only when no exception escaped, so the debug bracket opened at the start is
            // closed only for successful calls.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // The empty named table created earlier is only a placeholder; on success it has been
            // replaced by the manager's result.
            return dtReturn;
        }
        #endregion

        #region public System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 获取数据表02
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">要查询的字段，为空表示全部字段</param>
        /// <param name="whereSql">条件：如：title like '%计算机%'</param>
        /// <param name="sort">排序：如：Id ASC</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Null arguments concatenate as empty text, so a call with no field, condition or sort
            // logs blank fields rather than failing.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // 默认排序
            if (string.IsNullOrEmpty(sort))
            {
                // A null or empty sort falls back to the entity's sort-code column; for example,
                // sort null gives FieldSortCode, while sort "Id ASC" is passed through unchanged.
                sort = RentRecordListEntity.FieldSortCode;
            }

            // 取得数据表
            System.Data.DataTable dtReturn = new System.Data.DataTable(RentRecordListEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Like the other reads, the audit entry is written before the query, so it
                    // does not depend on whether the query succeeds.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // The condition string is handed to the manager as given and not
                            // altered here, so whatever SQL text the caller builds reaches the
                            // manager unchanged.
                            dtReturn = manager.GetDataTable(selectField, whereSql, sort);
                            // Resets the name for the same reason as the other DataTable methods,
                            // so callers and serialization always see the entity's table name.
                            dtReturn.TableName = RentRecordListEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数集合</param>
        /// <param name="selectField">要查询的字段，为空表示全部字段</param>
        /// <param name="sort">排序：如：Id ASC</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the key-value conditions into log text; the log
            // label calls this overload 03 even though it shares the GetDataTable name with the
            // others.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // 默认排序
            if (string.IsNullOrEmpty(sort))
            {
                // Same fallback as overload 02: only a null or empty sort is replaced, so a
                // whitespace-only sort is passed through as is.
                sort = RentRecordListEntity.FieldSortCode;
            }

            // 取得数据表
            System.Data.DataTable dtReturn = new System.Data.DataTable(RentRecordListEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit label "获取数据表03" distinguishes this parameterized overload from the
                    // string-condition one in the audit log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // The manager takes the select list first and the parameters second,
                            // the opposite order from this method's own signature, so keep that
                            // order when editing the call.
                            dtReturn = manager.GetDataTable(selectField, parameters, sort);
                            // Renames the result to the entity's table name, matching the other
                            // DataTable-returning methods.
                            dtReturn.TableName = RentRecordListEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }
        #endregion

        #region public System.Data.DataTable GetDataTableByPage(DotNet.Utilities.BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null) 取分页数据表
        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="selectField">查询列</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="group">分组语句</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the text log; pageSize and group are passed to the
            // query but do not appear in the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // If the paged query throws, this placeholder is never returned, because the exception
            // propagates to the caller.
            System.Data.DataTable dtReturn = new System.Data.DataTable(RentRecordListEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry precedes the paged query, so page requests are recorded even
                    // when they fail.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Unlike the other reads, this bypasses the manager and calls DbLogic
                            // directly with the table name and the Id column as key. The sort is
                            // not defaulted here, so a null or empty sort reaches DbLogic as
                            // given, and recordCount is filled by DbLogic.
                            dtReturn = DbLogic.GetDataTableByPage(dbHelper, out recordCount, RentRecordListEntity.TableName, RentRecordListEntity.FieldId,
                                sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renaming after DbLogic returns keeps the paged result consistent
                            // with the non-paged tables for callers and serialization.
                            dtReturn.TableName = RentRecordListEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dtReturn;
        }
        #endregion

        #region public RentRecordListEntity GetEntity(DotNet.Utilities.BaseUserInfo userInfo, string id) 获取实体01
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns></returns>
        public RentRecordListEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and is replaced by whatever the manager returns for this Id, so the
            // caller receives exactly the manager's result.
            RentRecordListEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the lookup, so it is recorded whether or
                    // not a matching record exists.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // The Id string is passed straight to the manager without any check
                            // here, so empty or unknown Ids are handled entirely by the manager.
                            entity = manager.GetEntity(id);
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 按Code取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns></returns>
        public RentRecordListEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Same null starting value as GetEntity; the return value is the manager's result for
            // the code.
            RentRecordListEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited under the label "按编号取实体" before the lookup runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // Looks the record up by its code column rather than by Id; how
                            // duplicate codes are resolved is left to the manager.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public string GetIdByCode(DotNet.Utilities.BaseUserInfo userInfo, string code) 根据 Code 获取 Id
        /// <summary>
        /// 根据Code获取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left unassigned on purpose: every path that reaches the return has assigned it,
            // because every catch rethrows.
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the lookup; its label text is what appears
                    // in the audit log for this method.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // The code is matched against the code column and the Id column is
                            // read back, so for code "C1" the result is the Id of the row whose
                            // code column equals "C1", as chosen by the manager.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(RentRecordListEntity.FieldCode, code), RentRecordListEntity.FieldId);
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string GetNameByCode(DotNet.Utilities.BaseUserInfo userInfo, string code) 根据 Code 获取 Name
        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only by the manager call below; every failure path rethrows before the
            // return.
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit label is shared with GetNameById, so both lookups appear under the
                    // same text in the audit log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // Same lookup as GetIdByCode but reads the name column, so the
                            // condition is code and the target is FieldName.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(RentRecordListEntity.FieldCode, code), RentRecordListEntity.FieldName);
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Same audit label as GetNameByCode, so only the method info passed alongside
                    // tells the two lookups apart.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // The condition column is the Id column here, so this returns the name
                            // of the record with the given Id.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(RentRecordListEntity.FieldId, Id), RentRecordListEntity.FieldName);
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, string targetField) 获取属性01
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">数据列</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Like the other single-value reads, this holds only what the manager returns.
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the lookup and does not include the
                    // requested column.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // The Id is wrapped as an Id-column condition, and targetField can
                            // name any column; for id "5" and targetField "Name" this reads the
                            // Name column of the row whose Id is "5".
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(RentRecordListEntity.FieldId, id), targetField);
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">数据列</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the lookup with the label "获取属性02".
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // The single condition pair is passed through unchanged, so the caller
                            // chooses both the condition column and its value.
                            returnValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">数据列</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the lookup with the label "获取属性03".
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // All condition pairs go to the manager in one call, which decides how
                            // they are combined and which row's value is returned.
                            returnValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters) 设置属性01
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">更新列</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Starts at zero and is replaced by the manager's affected-row count.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the reads, no audit entry is written up front; this write is audited
                    // only after the update has run.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The manager built here serves both the change description and the
                            // update, so both use the same connection.
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // 返回更新日志
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // 执行更新语句
                            returnValue = manager.SetProperty(id, parameters);
                            // Written after SetProperty has returned, so a failed update leaves no
                            // audit entry, only the exception log; the text combines the Id with
                            // the change description taken before the write.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 设置属性02
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">更新列</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Starts at zero and is replaced by the manager's count for the single resolved Id.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // No transaction is opened here, so the Id lookup and the update run as
                    // separate statements.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // GetProperty yields one string, which is then used as the single Id
                            // for both the change description and the update; to update every row
                            // that matches a condition, the list overload collects all Ids with
                            // GetProperties.
                            string id = manager.GetProperty(whereParameter, RentRecordListEntity.FieldId);
                            // 返回更新日志
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // 执行更新语句
                            returnValue = manager.SetProperty(id, parameters);
                            // Audited after the update using the resolved Id, so the log entry
                            // names the row that was changed rather than the original condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 设置属性03
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">更新列</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the counts from each per-Id update below.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // No transaction is opened in this overload, so each per-Id update stands on
                    // its own; if the third of five updates throws, the first two stay applied.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // 根据条件，得到Ids
                            string[] ids = manager.GetProperties(whereParameters, RentRecordListEntity.FieldId);
                            // An empty Id array skips the loop, so the method returns 0 and writes
                            // no audit entry.
                            foreach (string id in ids)
                            {
                                // 返回更新日志
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // 执行更新语句
                                returnValue += manager.SetProperty(id, parameters);
                                // One audit entry per Id, written right after that row's update;
                                // entries for rows already updated stay in place if a later row
                                // fails.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter) 设置属性04
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">列值数组</param>
        /// <param name="parameter">更新条件</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // Sums the affected rows over all matched Ids; for example, three matched Ids each
            // updating one row return 3.
            int returnValue = 0;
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
                            // The transaction starts before the Id lookup, so the lookup and all
                            // updates run on the same transaction of the business connection.
                            dbHelper.BeginTransaction();
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // 根据条件，得到Ids
                            string[] ids = manager.GetProperties(name, values, RentRecordListEntity.FieldId);
                            // Every matched Id gets the same single column change from parameter.
                            foreach (string id in ids)
                            {
                                // 返回更新日志
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // 执行更新语句
                                returnValue += manager.SetProperty(id, parameter);
                                // Audit entries go through the user-center helper, which is
                                // outside the business transaction, so they are not undone by a
                                // rollback.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after every Id has been updated, so the changes
                            // become permanent together.
                            dbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Undoes every update made in this call before the exception is logged
                            // and rethrown.
                            dbHelper.RollbackTransaction();
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">列值数组</param>
        /// <param name="parameters">更新条件</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Sums the affected rows across all Ids, as in overload 04.
            int returnValue = 0;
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
                            // The whole lookup-and-update sequence runs in one business
                            // transaction, as in overload 04.
                            dbHelper.BeginTransaction();
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // 根据条件，得到Ids
                            string[] ids = null;
                            // When name is "id" in any letter case, the values are taken as Ids
                            // directly, with each converted by ToString and nulls kept as null;
                            // for name "ID" and values {5,"a"} the Ids are {"5","a"}. Any other
                            // column name goes through a lookup of matching rows' Ids.
                            if (name.ToLower() != "id") ids = manager.GetProperties(name, values, RentRecordListEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each Id receives the full list of column updates; on the direct-Id
                            // path an Id with no row still goes through the manager's update.
                            foreach (string id in ids)
                            {
                                // 返回更新日志
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // 执行更新语句
                                returnValue += manager.SetProperty(id, parameters);
                                // Audited per Id inside the transaction, while the audit writes
                                // themselves go through the user-center helper outside it.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits all updates together only when every Id has been processed.
                            dbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Rolls back every update from this call, so none of the matched rows
                            // keep a partial change.
                            dbHelper.RollbackTransaction();
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetBatchProperties(DotNet.Utilities.BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 设置批量属性
        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">源键值集合</param>
        /// <param name="updateField">更新的列名，可以是Name、SortCode等</param>
        /// <param name="updateValues">更新的列值集合</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Sums the affected rows over every Id and value pair.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // This start entry is written before any validation or update, so it is
                    // recorded even when the call is rejected; per-Id entries follow inside the
                    // loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // Ids and values are paired by position, so the two arrays must have
                            // the same length; ids {"a","b"} with values {"x"} are rejected here,
                            // before any row is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exTmp = new Exception("源键值数组与更新键值数组数量不符");
                                // 写入异常日志
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exTmp);
                                throw exTmp;
                            }
                            // The transaction begins only after the length check has passed.
                            dbHelper.BeginTransaction();
                            // The loop position selects the value for each Id, so ids {"a","b"}
                            // with values {"x","y"} set updateField to "x" on a and "y" on b.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // 返回更新日志
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // 执行更新语句
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Advances in step with the foreach, so the Id at position i
                                // always pairs with the value at position i.
                                index++;
                            }
                            // Commits all paired updates together after the last pair has been
                            // written.
                            dbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Undoes every paired update from this call; the audit entries already
                            // written are not part of this transaction.
                            dbHelper.RollbackTransaction();
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(DotNet.Utilities.BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 按编号设置批量属性
        /// <summary>
        /// 按编号设置批量属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">源编号集合</param>
        /// <param name="updateField">更新的列名，可以是Name、SortCode等</param>
        /// <param name="updateValues">更新的列值集合</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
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
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);

                            // Opened before any update, so all per-code updates commit or roll
                            // back together.
                            dbHelper.BeginTransaction();
                            // Pairs codes and values by position, as in SetBatchProperties; no
                            // length check is made in this method.
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // Updates by the code condition rather than a resolved Id, so the
                                // manager decides which rows match that code. No change
                                // description is built, and the count returned by the manager is
                                // added to the total.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(RentRecordListEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The audit text records the code, the column and the new value
                                // only, without the previous value.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                // Moves to the value paired with the next code.
                                index++;
                            }
                            // All per-code updates become permanent together here.
                            dbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Rolls back every update made by this call before logging and
                            // rethrowing.
                            dbHelper.RollbackTransaction();
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 取多属性01
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">条件值集合</param>
        /// <param name="targetField">数据列</param>
        /// <returns>值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the lookup runs, with the label "取多属性01".
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // Returns the target column's value for every row whose fieldName
                            // column is one of the given values, in the order the manager returns
                            // them.
                            returnValue = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">数据列</param>
        /// <returns>值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the lookup runs, with the label "取多属性02".
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // Like overload 01 but with key-value conditions, so the manager
                            // combines them and returns one value per matching row.
                            returnValue = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string Add(DotNet.Utilities.BaseUserInfo userInfo, RentRecordListEntity entity, out string statusCode, out string statusMessage) 新增实体
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">租赁记录（如：流水号[可用来关联钱包流水]、借书时间、归还时间、续租时间、图书ISBN、图书条码、状态标志、借书用户Id、借书用户编号、借书用户账户ID、借书用户账户姓名、图书名称、图书承租价格、图书原价、押金金额[=32-32/原价*承租价格]、结算状态[有续租时为未结算]等）实体</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public string Add(BaseUserInfo userInfo, RentRecordListEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Holds the new record's Id as returned by AddEntity.
            string returnValue = string.Empty;
            // The out status code starts empty; statusMessage is set only inside the try, which
            // the compiler accepts because every other path rethrows.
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
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // The manager inserts the entity and returns the new record's Id as a
                            // string, which is the value this method returns.
                            returnValue = manager.AddEntity(entity);
                            // The status code is the name of the StatusCode.OKAdd enum member,
                            // converted with ToString.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager maps the status code to its message text for the caller.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Audited only after a successful insert, including the new Id, so a
                            // failed insert leaves only the exception log.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int Update(DotNet.Utilities.BaseUserInfo userInfo, RentRecordListEntity entity, out string statusCode, out string statusMessage) 更新
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">租赁记录（如：流水号[可用来关联钱包流水]、借书时间、归还时间、续租时间、图书ISBN、图书条码、状态标志、借书用户Id、借书用户编号、借书用户账户ID、借书用户账户姓名、图书名称、图书承租价格、图书原价、押金金额[=32-32/原价*承租价格]、结算状态[有续租时为未结算]等）实体</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, RentRecordListEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // Holds the affected-row count reported by UpdateEntity.
            int returnValue = 0;
            statusCode = string.Empty;
            // Declared outside the try so it holds the change description built just before the
            // update.
            string updateLog = string.Empty;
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
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // 返回更新日志
                            updateLog = manager.GetUpdateLog(entity);
                            // 执行更新语句
                            returnValue = manager.UpdateEntity(entity);
                            // Reported as an update success once UpdateEntity has returned,
                            // whatever row count it gave.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit text combines the entity's Id with the change description
                            // built before the update.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, string id) 置删除状态01
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">记录Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the business database is even opened, so
                    // the attempt is recorded even if the deletion later throws.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // The manager marks the record with this Id as deleted and returns its
                            // affected-row count.
                            returnValue = manager.SetDeleted(id);
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // As in SetDeleted01, the condition is audited before the deletion runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // The single condition is wrapped in a one-element array so it reaches
                            // the manager's array-of-conditions form.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The conditions are written into the audit entry before the deletion runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // The whole condition list goes to the manager, which marks every
                            // matching row as deleted.
                            returnValue = manager.SetDeleted(parameters);
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeletedByCode(DotNet.Utilities.BaseUserInfo userInfo, string code) 按编号置删除状态
        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">源编码</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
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
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // Marks rows whose code column equals the given code through a
                            // one-element condition array; the count covers every row the manager
                            // matched.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(RentRecordListEntity.FieldCode, code) });
                            // Unlike the other SetDeleted methods, this audit entry is written
                            // after the deletion and only on success.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (System.Exception ex)
                        {
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string BatchAdd(DotNet.Utilities.BaseUserInfo userInfo, RentRecordListEntity[] entities, out string statusCode, out string statusMessage) 批量新增实体
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">租赁记录（如：流水号[可用来关联钱包流水]、借书时间、归还时间、续租时间、图书ISBN、图书条码、状态标志、借书用户Id、借书用户编号、借书用户账户ID、借书用户账户姓名、图书名称、图书承租价格、图书原价、押金金额[=32-32/原价*承租价格]、结算状态[有续租时为未结算]等）实体集合</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>数组新增的Id列表</returns>
        public string BatchAdd(BaseUserInfo userInfo, RentRecordListEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string returnValue = string.Empty;
            // Only the status outputs are set; the returned string ends up holding what the last
            // AddEntity call returned.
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
                            // All inserts share one transaction, so either every entity is added
                            // or none is.
                            dbHelper.BeginTransaction();
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // Entities are inserted in array order; an empty array skips the loop
                            // and still reports OKAdd after committing.
                            foreach (RentRecordListEntity entity in entities)
                            {
                                // Each call returns the Id of the entity just inserted, which also
                                // feeds the audit entry on the next line.
                                returnValue = manager.AddEntity(entity);
                                // One audit entry per inserted entity; these go through the
                                // user-center helper and are not undone by a rollback of the
                                // business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // Set only after every insert has succeeded, just before the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Makes all inserts permanent at once.
                            dbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Undoes every insert from this call before logging and rethrowing.
                            dbHelper.RollbackTransaction();
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchUpdate(DotNet.Utilities.BaseUserInfo userInfo, RentRecordListEntity[] entities, out string statusCode, out string statusMessage) 批量更新
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">租赁记录（如：流水号[可用来关联钱包流水]、借书时间、归还时间、续租时间、图书ISBN、图书条码、状态标志、借书用户Id、借书用户编号、借书用户账户ID、借书用户账户姓名、图书名称、图书承租价格、图书原价、押金金额[=32-32/原价*承租价格]、结算状态[有续租时为未结算]等）实体集合</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, RentRecordListEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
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
                            // All updates share one transaction, so a failure on any entity leaves
                            // none of them applied.
                            dbHelper.BeginTransaction();
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // Reused for each entity so that each audit entry carries that
                            // entity's own change description.
                            string updateLog;
                            foreach (RentRecordListEntity entity in entities)
                            {
                                // The description for this entity is built before its update is
                                // written.
                                updateLog = manager.GetUpdateLog(entity);
                                // Adds this entity's affected-row count to the running total; for
                                // three entities updating one row each the result is 3.
                                returnValue += manager.UpdateEntity(entity);
                                // One audit entry per entity, written inside the loop; these are
                                // outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits all updates only after the status outputs have been set.
                            dbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Undoes every update from this call, including those already counted
                            // in returnValue.
                            dbHelper.RollbackTransaction();
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchSetDelete(DotNet.Utilities.BaseUserInfo userInfo, string[] ids) 批量置删除状态
        /// <summary>
        /// 批量置删除状态01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">记录Ids</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The Id list is audited before the deletion runs, so the attempt is recorded
                    // whether or not it succeeds.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // Opened after the manager is built but before the delete call, so the
                            // whole Id array is marked deleted in one transaction.
                            dbHelper.BeginTransaction();
                            // The whole Id array goes to the manager in one call, and its count of
                            // affected rows is returned.
                            returnValue = manager.SetDeleted(ids);
                            // Commits the deletion of all Ids together.
                            dbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Rolls back the deletion so no Id in the array is left marked
                            // deleted.
                            dbHelper.RollbackTransaction();
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(DotNet.Utilities.BaseUserInfo userInfo, string[] codes) 批量置删除状态02
        /// <summary>
        /// 批量置删除状态02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">记录Codes</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;
            // Declared outside the using blocks so it can hold the resolved Ids used later in the
            // audit text.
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
                            RentRecordListManager manager = new RentRecordListManager(dbHelper, userInfo);
                            // Codes are turned into Ids before the transaction begins, so this
                            // lookup is not part of it; a code matching several rows contributes
                            // every one of their Ids.
                            ids = manager.GetProperties(RentRecordListEntity.FieldCode, codes, RentRecordListEntity.FieldId);
                            // The transaction covers only the deletion itself.
                            dbHelper.BeginTransaction();
                            // Marks every resolved Id as deleted; codes with no matching row add
                            // nothing to the Id array.
                            returnValue = manager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                            // Audited after the commit, listing the resolved Ids rather than the
                            // codes that were passed in.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (System.Exception ex)
                        {
                            // Undoes the deletion; the earlier code-to-Id lookup ran outside the
                            // transaction.
                            dbHelper.RollbackTransaction();
                            // 写入异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // 写入异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the number of rows the manager reported as marked deleted.
            return returnValue;
        }
        #endregion
    }
}
