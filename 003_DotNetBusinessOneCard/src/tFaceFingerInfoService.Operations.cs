/*
 * Implements a service that reads and writes rows of the tFaceFingerInfoEntity table: tables,
 * typed lists, single entities, single column values, paged reads, column updates, inserts, entity
 * updates and soft deletes. Most methods follow one pattern: start a debug timer, write a text log
 * line, and open a helper on the user-center database for audit and exception logging. They then
 * open a second helper on the business database, build a tFaceFingerInfoManager over it, delegate
 * to it, close both helpers in finally blocks and stop the timer. The two helpers are separate
 * connections, so audit rows written through the user-center helper are not part of any
 * transaction begun on the business helper. The batch writes, and a few multi-step ones, wrap the
 * business work in BeginTransaction and CommitTransaction and call RollbackTransaction on failure.
 * The only state kept between calls is the service name and the two connection strings held in
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;

using DotNet.Utilities;
using DotNet.Business;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;

namespace DotNet.Business.OneCard
{
    //在服务器和客户端上都需要，用于支持传递异常信息
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public partial class tFaceFingerInfoService : MarshalByRefObject, ItFaceFingerInfoService
    {
        /// <summary>
        /// Service label passed as the service name to the BaseLogManager audit entries and
        /// included in the LogUtil text lines, so entries written by these methods can be grouped
        /// by service.
        /// </summary>
        private string serviceName = "tFaceFingerInfo";

        /// <summary>
        /// Read from BaseSystemInfo once, when the instance is created, because this is a field
        /// initializer; a later change to BaseSystemInfo does not reach an instance that already
        /// exists. This connection carries the audit entries and the exception logs.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database, where the face records themselves are read
        /// and written; it is captured at construction time, like the user-center string above.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        /// <summary>
        /// 结构函数
        /// </summary>
        public tFaceFingerInfoService()
        {
        }

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values) 通过多个Id获取DataTable数据表
        /// <summary>
        /// 通过多个Key获取DataTable数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">指定返回DT的结果字段</param>
        /// <param name="values">Id值</param>
        /// <returns>DataTable数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns the rows whose fieldName column matches any of values, always sorted by
            // FieldSortCode. Unlike the other table overloads, the caller cannot choose the
            // columns or the sort. StartDebug hands back a start time that is passed to EndDebug
            // at the end; EndDebug sits outside the finally blocks, so it runs only when the call
            // succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // userInfo must be non-null, because its RealName is read here before any other work.
            // A null values array makes string.Join throw ArgumentNullException at this point,
            // before either connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：" + "*" + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // This empty table is never returned. On success it is replaced by the manager's
            // result, and on failure the method throws.
            DataTable dataTable = new DataTable(tFaceFingerInfoEntity.TableName);
            // The user-center helper is opened first and kept open for the whole call. Both the
            // audit entry and any exception log go through it, and that includes failures that
            // happen on the business database.
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // A failure while opening this connection, or while writing the audit entry
                    // that follows it, lands in the outer catch rather than the inner one.
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The business helper is nested inside the user-center block, so it is closed
                    // and disposed first. Every manager call in this method runs over this
                    // connection.
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        #region 逻辑代码
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The sort argument is fixed to the entity's sort-code field. For
                            // example, values {"3","8"} with fieldName set to the Id field asks
                            // the manager for those two rows in sort-code order.
                            dataTable = tFaceFingerInfoManager.GetDataTable(fieldName, values,
                            tFaceFingerInfoEntity.FieldSortCode);
                            // The table name is set again after the query so the returned table
                            // always carries the entity table name. A DataTable sent across a WCF
                            // boundary must have a non-empty TableName to be serialized.
                            dataTable.TableName = tFaceFingerInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Business-side failures are written to the exception log through the
                            // user-center connection and then rethrown. The outer catch below
                            // catches the same exception and logs it a second time on its way out.
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs on both success and failure, before the using block
                            // disposes the helper.
                            helper.Close();
                        }
                        #endregion

                    }
                }
                catch (Exception ex)
                {
                    // This catch covers failures in opening the user-center connection and in the
                    // audit write, as well as anything rethrown from the inner block.
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, after the business connection.
                    // Any logging done in the catch blocks above happens while it is still open.
                    userCenterHelper.Close();
                }
            }

            // EndDebug is reached only on the success path; the debugStartTime taken at entry
            // pairs it with its StartDebug.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 通过条件取数据，返回DataTable
        /// <summary>
        /// 通过条件取数据，返回DataTable
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">指定返回DataTable的数据字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Free-form read. selectField and whereSql are passed to the manager unchanged, so the
            // caller writes the condition text itself. Only the sort gets a default.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // Both null and empty count as "no sort". For example, sort "" becomes FieldSortCode,
            // while sort "Id DESC" is kept exactly as given.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tFaceFingerInfoEntity.FieldSortCode;
            }
            // This placeholder is replaced by the manager's result. It is never returned, because
            // any failure throws.
            DataTable dataTable = new DataTable(tFaceFingerInfoEntity.TableName);
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        #region 逻辑代码
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The sort value here is already resolved, so the manager always
                            // receives a non-empty sort.
                            dataTable = tFaceFingerInfoManager.GetDataTable(selectField, whereSql, sort);
                            // The table is renamed for the same serialization reason as in the
                            // first overload.
                            dataTable.TableName = tFaceFingerInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                        #endregion

                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, List<KeyValuePair<string, object>> parameters = null, string sort = null) 通过条件取数据，返回DataTable
        /// <summary>
        /// 通过条件取数据，返回DataTable
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">指定返回DataTable的数据字段</param>
        /// <param name="parameters">查询参数集合</param>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same as the whereSql overload, but the conditions come as name/value pairs instead
            // of raw text. Because parameters is required and comes first, a call that passes only
            // userInfo resolves to the whereSql overload instead of this one.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // ConvertUtil.ParametersToString turns the condition pairs into text for the log line
            // only. The pairs themselves are what reach the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // The sort default works exactly as in the whereSql overload: null or empty becomes
            // FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tFaceFingerInfoEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tFaceFingerInfoEntity.TableName);
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        #region 逻辑代码
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The condition pairs go to the manager as they are; any conversion of
                            // them into SQL happens inside the manager.
                            dataTable = tFaceFingerInfoManager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tFaceFingerInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                        #endregion

                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null) 分页取数据表
        /// <summary>
        /// 分页取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">返回的记录数</param>
        /// <param name="selectField">指定返回DataTable的数据字段</param>
        /// <param name="whereSql">过滤条件(不带where)</param>
        /// <param name="sort">排序（不带order by）</param>
        /// <param name="pageIndex">分页页数</param>
        /// <param name="pageSize">分页大小</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paged read. It bypasses tFaceFingerInfoManager and calls DbLogic.GetDataTableByPage
            // directly, naming the entity table and FieldId as the key column. sort is passed
            // through without the FieldSortCode fallback that the other reads apply.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // pageIndex is logged, but pageSize is not. The group argument does not appear in the
            // log either.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // This placeholder is overwritten by DbLogic's result, or the method throws before it
            // can be returned.
            DataTable dataTable = new DataTable(tFaceFingerInfoEntity.TableName);
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        #region 逻辑代码
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // recordCount is an out parameter and C# requires it to be set before
                            // the method returns normally. Its only assignment is this out
                            // argument, and every successful path goes through this call.
                            dataTable = DbLogic.GetDataTableByPage(helper, out recordCount, tFaceFingerInfoEntity.TableName, tFaceFingerInfoEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The table is renamed after DbLogic returns so the paged result
                            // carries the entity table name, like the unpaged reads.
                            dataTable.TableName = tFaceFingerInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                        #endregion

                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public tFaceFingerInfoEntity GetEntity(BaseUserInfo userInfo, string id) 根据Id取实体对象
        /// <summary>
        /// 根据Id取实体对象
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">Id</param>
        /// <returns>tFaceFingerInfoEntity</returns>
        public tFaceFingerInfoEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Looks up one entity by Id. The audit entry is written before the lookup, so it
            // records the attempt even when the lookup then fails.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
            // entity starts as null, the default for this reference type. The value returned is
            // whatever the manager's GetEntity yields for the id.
            var entity = default(tFaceFingerInfoEntity);
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // id is passed to the manager as a string; any conversion to the key
                            // column's type happens inside the manager.
                            entity = tFaceFingerInfoManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public tFaceFingerInfoEntity GetEntityByCode(BaseUserInfo userInfo, string code) 按编号获取实体
        /// <summary>
        /// 按编号获取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>tFaceFingerInfoEntity</returns>
        public tFaceFingerInfoEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, but the row is chosen by its code instead of its Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode" + "，获取实体 Code：" + code);
            var entity = default(tFaceFingerInfoEntity);
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // Which row is returned when several share the same code is decided by
                            // the manager's GetEntityByCode.
                            entity = tFaceFingerInfoManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code) 根据编号取Id
        /// <summary>
        /// 根据编号取Id
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Returns the Id of the row with the given code, as a string. msgData starts empty and
            // is replaced by the manager's result.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
            var msgData = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The lookup uses the generic single-value read: the condition is
                            // FieldCode equal to code, and the target column is FieldId. For
                            // example, code "A01" returns the Id column of the row whose code is
                            // "A01".
                            msgData = tFaceFingerInfoManager.GetProperty(new KeyValuePair<string, object>(tFaceFingerInfoEntity.FieldCode, code), tFaceFingerInfoEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return msgData;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code) 根据编号取名称
        /// <summary>
        /// 根据编号取名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same shape as GetIdByCode, but it reads the name column instead of the Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode" + "，根据 Code：" + code + "，获取 Name");
            var msgData = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The condition is FieldCode equal to code and the target is
                            // FieldName, so the result is that row's name as a string.
                            msgData = tFaceFingerInfoManager.GetProperty(new KeyValuePair<string, object>(tFaceFingerInfoEntity.FieldCode, code), tFaceFingerInfoEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return msgData;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string code) 根据Id取名称
        /// <summary>
        /// 根据Id取名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reads the name column of the row whose Id equals the Id argument.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById" + "，根据 Id：" + Id + "，获取 Name");
            var msgData = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The condition key is FieldId, so Id is compared against the
                            // primary-key column, not against the code column.
                            msgData = tFaceFingerInfoManager.GetProperty(new KeyValuePair<string, object>(tFaceFingerInfoEntity.FieldId, Id), tFaceFingerInfoEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
						helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
						userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return msgData;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField) 根据Id获取某个字段的值
        /// <summary>
        /// 根据Id获取某个字段的值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">Id</param>
        /// <param name="targetField">返回字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads any one column, named by targetField, of the row with the given Id.
            // targetField is passed to the manager as a column name string.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            var propertyValue = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The result comes back as a string whatever the column's type, so the
                            // caller must convert numbers or dates itself.
                            propertyValue = tFaceFingerInfoManager.GetProperty(new KeyValuePair<string, object>(tFaceFingerInfoEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }

        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField) 根据条件 获取某个字段的值
        /// <summary>
        /// 根据条件 获取某个字段的值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">返回字段</param>
        /// <returns>第一个字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Single-condition variant: the row is chosen by any one column/value pair instead of
            // by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() is called while the log line is built, so a null
            // condition value throws NullReferenceException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            var propertyValue = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The returned value is a single string even when several rows match
                            // the condition.
                            propertyValue = tFaceFingerInfoManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }

        #endregion

        #region 根据条件获取某个字段的值
        /// <summary>
        /// 根据条件获取某个字段的值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">返回字段</param>
        /// <returns>第一个字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Multi-condition variant of GetProperty. Every pair in the list is handed to the
            // manager, and a single string value comes back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            var propertyValue = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // How the pairs are combined into one condition is decided by the
                            // manager's GetProperty.
                            propertyValue = tFaceFingerInfoManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }

        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters) 根据id设置多个列值
        /// <summary>
        /// 根据Id设置多个列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates several columns of the row with the given Id. Unlike the reads, the audit
            // entry is written only after the update succeeds and carries the change log. A failed
            // update leaves only the exception log entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Holds the affected-row count reported by the manager. It stays 0 only if the method
            // throws, and in that case it is never returned.
            int recordCount = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The change log is built before the write is issued, from the same id
                            // and parameters that are about to be applied.
                            var logInfo = tFaceFingerInfoManager.GetUpdateLog(id, parameters);
                            // No transaction is begun here, so the update runs as a single
                            // statement on the business connection.
                            recordCount = tFaceFingerInfoManager.SetProperty(id, parameters);
                            // The audit text combines the Id with the change log taken before the
                            // update.
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logInfo);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 根据条件设置某个列值
        /// <summary>
        /// 根据条件设置多个列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates several columns of the row found through a single condition. It first
            // resolves the condition to one Id, then updates by that Id, so the change log and
            // audit entry are keyed on that Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int recordCount = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // Only the single Id returned by GetProperty is updated. If several
                            // rows match whereParameter, the other matches are left unchanged.
                            var updateId = tFaceFingerInfoManager.GetProperty(whereParameter, tFaceFingerInfoEntity.FieldId);
                            // Both the change log and the update use the resolved updateId, not
                            // the original condition.
                            var logInfo = tFaceFingerInfoManager.GetUpdateLog(updateId, parameters);
                            // No transaction wraps the lookup and the update, so they run as
                            // separate operations on the same connection.
                            recordCount = tFaceFingerInfoManager.SetProperty(updateId, parameters);
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + updateId + ")：" + logInfo);
                            
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 根据条件设置某个列值
        /// <summary>
        /// 根据条件设置多个列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Applies the same column changes to every row that matches the condition list, one
            // row at a time.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int recordCount = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // Collects the Ids of every matching row before updating any of them.
                            // The loop therefore works on a fixed list even if the updates change
                            // columns used in the conditions.
                            string[] updateIds = tFaceFingerInfoManager.GetProperties(whereParameters, tFaceFingerInfoEntity.FieldId);
                            // An empty match list skips the loop, and the method returns 0.
                            foreach (var id in updateIds)
                            {
                                var logInfo = tFaceFingerInfoManager.GetUpdateLog(id, parameters);
                                // Affected-row counts are summed; for example, three matching Ids
                                // that each update one row give 3. Unlike SetProperty04 and 05, no
                                // transaction is begun here, so nothing rolls back rows updated
                                // before a later failure.
                                recordCount += tFaceFingerInfoManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logInfo);
                                
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter) 根据条件设置某个列值
        /// <summary>
        /// 根据条件设置多个列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column on every row whose name column matches any of values. The lookup and
            // all the updates run inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int recordCount = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The transaction is begun before the Id lookup, so the lookup and the
                            // updates share it.
                            helper.BeginTransaction();
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // Ids are resolved once. A values entry that matches no row adds
                            // nothing to the loop.
                            string[] updateIds = tFaceFingerInfoManager.GetProperties(name, values, tFaceFingerInfoEntity.FieldId);
                            foreach (var id in updateIds)
                            {
                                var logInfo = tFaceFingerInfoManager.GetUpdateLog(id, parameter);
                                recordCount += tFaceFingerInfoManager.SetProperty(id, parameter);
                                // Audit entries go through the user-center connection, which is
                                // outside this transaction. After a rollback, entries remain for
                                // updates that were undone.
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logInfo);

                            }
                            // The commit is reached only after every Id in the list has been
                            // updated.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback comes before the exception is logged, so the business
                            // changes are undone before the exception log entry is written.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }

        /// <summary>
        /// 根据条件设置多个列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like SetProperty04, but it sets several columns, and it can skip the Id lookup when
            // the caller already has the Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int recordCount = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            helper.BeginTransaction();
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // Starts as an empty array, so a lookup that finds nothing leaves the
                            // loop with no work and the method returns 0.
                            var updateIds = new string[]{};
                            // name is compared with the literal "id" after lowercasing, not with
                            // FieldId. For example, name "ID" with values {5, "9"} gives updateIds
                            // {"5","9"} directly, while name "Code" queries the matching Ids
                            // first. A null name throws NullReferenceException inside the
                            // transaction, which is then rolled back.
                            if (name.ToLower()!="id")
                                updateIds = tFaceFingerInfoManager.GetProperties(name, values, tFaceFingerInfoEntity.FieldId);
                            else
                                updateIds = Array.ConvertAll(values, value => value == null ? null : value.ToString());


                            // In the direct branch a null value becomes a null id and is passed to
                            // GetUpdateLog and SetProperty as is.
                            foreach (var id in updateIds)
                            {
                                var logInfo = tFaceFingerInfoManager.GetUpdateLog(id, parameters);
                                recordCount += tFaceFingerInfoManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logInfo);

                            }
                            // The commit is reached only after all the Ids have been updated, so a
                            // failure on any one of them rolls back the whole batch.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 批量设置多个Id列值到同一个值
        /// <summary>
        /// 批量设置多个Id列值到同一个值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">Id</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新结果</param>
        /// <returns>影响记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Sets updateField on each Id to its own value, pairing ids[i] with updateValues[i].
            // All the updates run in one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Either array being null makes string.Join throw ArgumentNullException here, before
            // any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetBatchProperties" + "，批量更新数据： 条件（ " + "ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int recordCount = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // This audit entry marks the start of the batch and is written even if the
                    // length check below fails.
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The arrays must be the same length, because entries are paired by
                            // position. The check runs before the transaction begins. The mismatch
                            // exception is logged here, and both catch blocks below log it again.
                            if (ids.Length != updateValues.Length)
                            {
                                var error = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, error);
                                throw error;
                            }
                            // The transaction is begun only after the length check has passed.
                            helper.BeginTransaction();
                            // index walks updateValues in step with the foreach over ids.
                            var index = 0;
                            foreach (var id in ids)
                            {
                                // For example, ids {"a","b"} with updateValues {"1","2"} log and
                                // set updateField to "1" on "a", then to "2" on "b".
                                var logInfo = tFaceFingerInfoManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Affected-row counts are summed across the batch.
                                recordCount += tFaceFingerInfoManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logInfo);
                                // index is advanced after the audit write so the next id picks up
                                // the next value.
                                index++;
                            }
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 批量对应多个编号设置列值
        /// <summary>
        /// 批量对应多个编号设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">Id</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新结果</param>
        /// <returns>影响记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Pairs codes[i] with updateValues[i] and sets updateField on the rows matched by
            // code, without looking up Ids first. It does not compare the array lengths.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ " + "code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int recordCount = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            helper.BeginTransaction();
                            // index follows the foreach position in codes.
                            var index = 0;
                            foreach (var id in codes)
                            {
                                // The loop variable holds a code. If updateValues is shorter than
                                // codes, updateValues[index] throws IndexOutOfRangeException
                                // inside the transaction and the batch is rolled back; extra
                                // updateValues are ignored. No change log is built here.
                                recordCount += tFaceFingerInfoManager.SetProperty(new KeyValuePair<string, object>(tFaceFingerInfoEntity.FieldCode, id), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The audit entry records the code, the field and the new value,
                                // because no Id or change log is available on this path.
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + id + ")，字段（" + updateField + "）：" + updateValues[index]);
                                index++;
                            }
                            // The commit covers every code's update.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 根据多个Id获取某个字段的值数组
        /// <summary>
        /// 根据多个Id获取某个字段的值数组
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">指定字段</param>
        /// <param name="values">Id</param>
        /// <param name="targetField">返回字段</param>
        /// <returns>字段值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of every row whose fieldName column matches any of
            // values, as a string array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // The method starts from an empty array, and on success the manager's array replaces
            // it.
            string[] propertyValues = new string[0];
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The array's order and length come from the manager. One entry per
                            // input value is not guaranteed by this method.
                            propertyValues = tFaceFingerInfoManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string,object>>whereParameters, string targetField) 根据条件获取某个字段的值数组
        /// <summary>
        /// 根据条件获取某个字段的值数组
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">返回字段</param>
        /// <returns>字段值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Same as the previous overload, but the rows are chosen by a list of column/value
            // conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] propertyValues = new string[0];
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // How the conditions are combined is decided by the manager's
                            // GetProperties.
                            propertyValues = tFaceFingerInfoManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, tFaceFingerInfoEntity entity, out string statusCode, out string statusMessage) 插入一条记录，返回添加的主键
        /// <summary>
        /// 插入一条记录，返回添加的主键
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">描述</param>
        /// <returns>返回添加的主键</returns>
        public string Add(BaseUserInfo userInfo, tFaceFingerInfoEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the key produced by AddEntity. No explicit
            // transaction is begun, and the audit entry is written only after the insert succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "Add");
            var id = string.Empty;
            // statusCode is set up front. statusMessage is set only on success, which C# allows
            // because every failure path throws instead of returning.
            statusCode = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The returned id is whatever key AddEntity reports for the new row.
                            id = tFaceFingerInfoManager.AddEntity(entity);
                            // The status code is the name of the StatusCode.OKAdd member, produced
                            // by ToString.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager converts the status code into its display message.
                            statusMessage = tFaceFingerInfoManager.GetStateMessage(statusCode);

                            // The audit entry carries the new row's id.
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, tFaceFingerInfoEntity entity, out string statusCode, out string statusMessage) 根据实体更新一条记录
        /// <summary>
        /// 根据实体更新一条记录
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">描述</param>
        /// <returns>影响记录数</returns>
        public int Update(BaseUserInfo userInfo, tFaceFingerInfoEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one row from a full entity. The change log is built before the update so the
            // audit entry can describe what changed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "Update");
            int recordCount = 0;
            statusCode = string.Empty;
            var handleMessage = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // GetUpdateLog is called while the stored row still holds its old
                            // values, before UpdateEntity writes the new ones.
                            handleMessage = tFaceFingerInfoManager.GetUpdateLog(entity);
                            // UpdateEntity's affected-row count is returned to the caller.
                            recordCount = tFaceFingerInfoManager.UpdateEntity(entity);

                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tFaceFingerInfoManager.GetStateMessage(statusCode);

                            // entity.Id must be non-null here. The update has already run without
                            // a transaction by this point, so an exception thrown here leaves the
                            // update in place.
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + handleMessage);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id) 软删除，打删除标记
        /// <summary>
        /// 软删除，打删除标记（针对Int数据类型）
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">Id</param>
        /// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Soft-deletes one row by Id, as the method's own comments describe. The audit entry
            // is written before the delete, so it exists even if the delete fails.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01" + "，Id（" + id + "）");
            int recordCount = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The second argument, false, is passed to the manager's SetDeleted as
                            // is.
                            recordCount = tFaceFingerInfoManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 软删除，打删除标记
        /// <summary>
        /// 软删除，打删除标记（可用字符类型）
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件值</param>
        /// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Soft-deletes the rows matching a single column/value condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // A null parameter.Value throws NullReferenceException while this log text is built,
            // before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int recordCount = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The single condition is wrapped in a one-element array so it can use
                            // the manager's array-based SetDeleted overload.
                            recordCount = tFaceFingerInfoManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List <KeyValuePair<string, object>> parameters) 软删除，打删除标记
        /// <summary>
        /// 软删除，打删除标记（可以多条件删除）
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Soft-deletes the rows matching a list of conditions. The same condition text goes to
            // the text log and to the audit entry, which is written before the delete.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
            int recordCount = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The list is passed on together with false, matching the Id
                            // overload's call.
                            recordCount = tFaceFingerInfoManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo,string code) 按编号置删除状态
        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>影响记录数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Soft-deletes the rows whose code equals code. Unlike the other SetDeleted methods,
            // the audit entry is written only after the delete succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode" + "，Code（" + code + "）");
            int recordCount = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The code becomes a one-element condition array on FieldCode, so
                            // every row with that code is affected.
                            recordCount = tFaceFingerInfoManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tFaceFingerInfoEntity.FieldCode, code) });

                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }
        #endregion


        #region public string BatchAdd(BaseUserInfo userInfo, tFaceFingerInfoEntity[] entities, out string statusCode, out string statusMessage) 批量插入多条记录，返回添加的主键
        /// <summary>
        /// 批量插入多条记录，返回添加的主键
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">描述</param>
        /// <returns>返回添加的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tFaceFingerInfoEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one business transaction and returns the key of the last one
            // inserted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchAdd");
            // id is overwritten on each pass, so only the last key survives. An empty entities
            // array returns an empty string, yet still reports OKAdd and commits.
            var id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The transaction is begun before the manager is built, so every
                            // AddEntity call below runs inside it.
                            helper.BeginTransaction();
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            foreach (tFaceFingerInfoEntity entity in entities)
                            {
                                // A failure on any entity rolls back all the earlier inserts in
                                // this batch.
                                id = tFaceFingerInfoManager.AddEntity(entity);

                                // One audit entry is written per inserted key, through the
                                // user-center connection, which lies outside the business
                                // transaction.
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tFaceFingerInfoManager.GetStateMessage(statusCode);
                            // The status values are set before the commit. If the commit fails,
                            // the method throws and the out values are never seen by the caller.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, tFaceFingerInfoEntity[] entities, out string statusCode, out string statusMessage) 根据实体更新多条记录
        /// <summary>
        /// 根据实体更新多条记录
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">描述</param>
        /// <returns>影响记录数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tFaceFingerInfoEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and returns the sum of the affected-row
            // counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchUpdate");
            int recordCount = 0;
            statusCode = string.Empty;
            // handleMessage is reused for each entity and always holds the change log of the
            // current one.
            var handleMessage = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            helper.BeginTransaction();
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            foreach (tFaceFingerInfoEntity entity in entities)
                            {
                                // Each entity's change log is built before its own update, as in
                                // the single Update.
                                handleMessage = tFaceFingerInfoManager.GetUpdateLog(entity);
                                // For example, three entities that each update one row give a
                                // result of 3.
                                recordCount += tFaceFingerInfoManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + handleMessage);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tFaceFingerInfoManager.GetStateMessage(statusCode);


                            // The commit is reached only after every entity has been updated and
                            // audited.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids) 批量置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">Id</param>
        /// <returns>影响记录数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Soft-deletes the listed Ids in one call, inside a transaction. The audit entry lists
            // the Ids and is written before the delete.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete" + "，批量设置删除标志 ids：" + string.Join(",", ids));
            int recordCount = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    //记录日志
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);

                            // The transaction wraps a single manager call, so it matters only if
                            // that call issues more than one statement.
                            helper.BeginTransaction();
                            // The Id array is passed on whole, together with false, as in the
                            // single-Id SetDeleted.
                            recordCount = tFaceFingerInfoManager.SetDeleted(ids, false);
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes) 按编号 批量置删除状态
        /// <summary>
        /// 按编号 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">Id</param>
        /// <returns>影响记录数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves the codes to Ids, then soft-deletes those Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes" + "，Code：" + string.Join(",", codes));
            int recordCount = 0;
            // Starts as an empty array; the lookup below replaces it.
            var ids = new string [] { } ;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The Id lookup runs before BeginTransaction, so it sits outside the
                            // transaction. A code that matches no row simply contributes no Id.
                            ids = tFaceFingerInfoManager.GetProperties(tFaceFingerInfoEntity.FieldCode, codes, tFaceFingerInfoEntity.FieldId);
                            // Only the delete itself is inside the transaction.
                            helper.BeginTransaction();
                            recordCount = tFaceFingerInfoManager.SetDeleted(ids, false);
                            helper.CommitTransaction();

                            // The audit entry lists the resolved Ids, not the input codes, and is
                            // written after the commit.
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }
        #endregion
        #region public int Update(BaseUserInfo userInfo, tFaceFingerInfoEntity entity, BaseStaffNewEntity BaseStaffNewEntity, out string statusCode, out string statusMessage) 更新人脸信息及员工信息
        /// <summary>
        /// 在同一事务中更新人脸信息和员工信息
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="BaseStaffNewEntity">员工信息实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">描述</param>
        /// <returns>影响记录数</returns>
        public int Update(BaseUserInfo userInfo, tFaceFingerInfoEntity entity, BaseStaffNewEntity BaseStaffNewEntity, out string statusCode, out string statusMessage)
        {
            // Updates the face record and a BaseStaffNewEntity in one business transaction. Unlike
            // the other methods, it records no debug timing, text log, audit entry or exception
            // log. Failures roll back and are rethrown to the caller.
            int recordCount = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // Both managers below are built over this same helper, so the
                            // transaction begun here covers both updates.
                            helper.BeginTransaction();
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // Only the face update's affected-row count is returned.
                            recordCount = tFaceFingerInfoManager.UpdateEntity(entity);
                            var baseStaffNewManager = new BaseStaffNewManager(helper, userInfo);
                            // The staff update's return value is not used, so it does not change
                            // recordCount.
                            baseStaffNewManager.Update(BaseStaffNewEntity);
                            // Committing after both updates means that a failure in either one
                            // rolls back both.
                            helper.CommitTransaction();
                            // The status is set after the commit, so OKUpdate is reported only
                            // once both updates are durable.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tFaceFingerInfoManager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            return recordCount;
        }
		#endregion

		#region public List<tFaceFingerInfoEntity> GetList(BaseUserInfo userInfo, string fieldName, string values) 通过多个Id获取List
		/// <summary>
		/// 通过多个Key获取List<tFaceFingerInfoEntity>数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">指定返回DT的结果字段</param>
		/// <param name="values">Id值集合</param>
		/// <returns>List<tFaceFingerInfoEntity>数据表</returns>
        public List<tFaceFingerInfoEntity> GetList(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// Typed counterpart of the first GetDataTable: rows whose fieldName matches any of
			// values, sorted by FieldSortCode, returned as entities. Its log and audit labels are
			// the same as the DataTable version's.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：" + "*" + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

			// An empty list is the starting value, and the manager's list replaces it on success.
			List<tFaceFingerInfoEntity> list = new List<tFaceFingerInfoEntity>();
			using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterHelper.Open(UserCenterDbConnection);
					//记录日志
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{

						#region 逻辑代码
						try
						{
							helper.Open(BusinessDbConnection);
							var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
							// The generic GetList maps the rows to tFaceFingerInfoEntity. Sorting
							// is fixed as in the DataTable version.
							list = tFaceFingerInfoManager.GetList<tFaceFingerInfoEntity>(fieldName, values,
							tFaceFingerInfoEntity.FieldSortCode);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
						#endregion

					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return list;
		}
		#endregion

		#region public List<tFaceFingerInfoEntity> GetList(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 通过条件取数据，返回List<tFaceFingerInfoEntity>
		/// <summary>
		/// 通过条件取数据，返回List<tFaceFingerInfoEntity>
		/// </summary>
		/// <param name="userInfo">用户</param>
		/// <param name="selectField">指定返回DataTable的数据字段</param>
		/// <param name="whereSql">查询条件</param>
		/// <param name="sort">排序</param>
		/// <returns>List<tFaceFingerInfoEntity></returns>
		public List<tFaceFingerInfoEntity> GetList(BaseUserInfo userInfo, string selectField = null,
			string whereSql = null, string sort = null)
		{
			// Typed counterpart of the whereSql GetDataTable. whereSql is passed through as raw
			// condition text.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法："
							 + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
			// Null or empty sort falls back to FieldSortCode, as in the DataTable version.
			if (string.IsNullOrEmpty(sort))
			{
				sort = tFaceFingerInfoEntity.FieldSortCode;
			}
			List<tFaceFingerInfoEntity> list = new List<tFaceFingerInfoEntity>();
			using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterHelper.Open(UserCenterDbConnection);
					//记录日志
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{

						#region 逻辑代码
						try
						{
							helper.Open(BusinessDbConnection);
							var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // No table name needs fixing here, because the result is a list of
                            // entities.
                            list = tFaceFingerInfoManager.GetList<tFaceFingerInfoEntity>(selectField, whereSql, sort);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
						#endregion

					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return list;
		}
		#endregion

		#region public List<tFaceFingerInfoEntity> GetList(BaseUserInfo userInfo, string selectField = null, List<KeyValuePair<string, object>> parameters = null, string sort = null) 通过条件取数据，返回List<tFaceFingerInfoEntity>
		/// <summary>
		/// 通过条件取数据，返回List<tFaceFingerInfoEntity>
		/// </summary>
		/// <param name="userInfo">用户</param>
		/// <param name="selectField">指定返回DataTable的数据字段</param>
		/// <param name="parameters">查询参数集合</param>
		/// <param name="sort">排序</param>
		/// <returns></returns>
        public List<tFaceFingerInfoEntity> GetList(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			// Typed counterpart of the parameter-list GetDataTable, with the same argument order
			// and the same sort fallback.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法："
							 + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

			if (string.IsNullOrEmpty(sort))
			{
				sort = tFaceFingerInfoEntity.FieldSortCode;
			}
			List<tFaceFingerInfoEntity> list = new List<tFaceFingerInfoEntity>();
			using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterHelper.Open(UserCenterDbConnection);
					//记录日志
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{

						#region 逻辑代码
						try
						{
							helper.Open(BusinessDbConnection);
							var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
							// The condition pairs go straight to the manager's generic GetList.
							list = tFaceFingerInfoManager.GetList<tFaceFingerInfoEntity>(selectField, parameters, sort);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
						#endregion

					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return list;
		}
		#endregion

		#region public string AddFace(BaseUserInfo userInfo, tFaceFingerInfoEntity entity, out string statusCode, out string statusMessage) 插入一条记录，返回添加的主键
		/// <summary>
		/// 插入一条记录，返回添加的主键
		/// </summary>
		/// <param name="userInfo">用户</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">状态代码</param>
		/// <param name="statusMessage">描述</param>
		/// <returns>返回添加的主键</returns>
		public string AddFace(BaseUserInfo userInfo, tFaceFingerInfoEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts a face record and, in the same business transaction, sets people_id on the
            // card rows whose cardno matches the entity's card number. No debug timing or text log
            // is recorded.
            var id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The transaction makes the insert and the card update succeed or fail
                            // together.
                            helper.BeginTransaction();
                            var tFaceFingerInfoManager = new tFaceFingerInfoManager(helper, userInfo);
                            // The new key is kept for the return value and for the audit entry.
                            id = tFaceFingerInfoManager.AddEntity(entity);
                            // GetParameter gives the placeholder syntax for the current database
                            // type, so the same SQL text works across the providers that
                            // DbHelperFactory supports. The values themselves are bound as
                            // parameters, not concatenated into the SQL.
                            var upsql = "update card set people_id = " + helper.GetParameter("people_id") + " where cardno = " + helper.GetParameter("cardno");
                            // A null Cardno is sent as an empty string, so it matches rows whose
                            // cardno is empty rather than null. The affected-row count is not
                            // checked, so zero matching cards still commits the insert.
                            helper.ExecuteNonQuery(upsql, new IDbDataParameter[] { helper.MakeParameter("people_id", entity.Personid), helper.MakeParameter("cardno", entity.Cardno ?? string.Empty) });

                            // The commit comes before the status and the audit entry, so the audit
                            // entry records only a committed insert.
                            helper.CommitTransaction();
                            // The status values are set only after both statements have committed.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tFaceFingerInfoManager.GetStateMessage(statusCode);

                            // This audit entry records the new face record's Id only; the card
                            // update is not mentioned in it.
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes both the insert and the card update before the
                            // exception is logged.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            // The returned id is the key from AddEntity, which the card update does not change.
            return id;
        }

		#endregion
	}
}
