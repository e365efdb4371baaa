/*
 * Serves the card recycle stock table as a WCF service: reads, property updates, inserts, updates
 * and delete-state changes, plus one operation that also updates card stock and removes
 * identity-number bindings. Most public methods open a user-center helper for logging, open a
 * business helper, run one CardRecycleStockManager (or DbLogic) call on it, and close both helpers
 * in finally blocks, innermost first. The only instance state is two connection strings and a
 * service label, so each call builds and discards its own helpers and manager. Failures are logged
 * through the user-center helper and rethrown, and IncludeExceptionDetailInFaults sends their
 * details to WCF clients.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 业务类服务类
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class CardRecycleStockService : MarshalByRefObject, ICardRecycleStockService, ICardRecycleStockServiceAuto
    {
        #region 属性 ==========================

        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Service label passed to each BaseLogManager entry and written into each LogUtil line of
        /// this class, so audit and text log records from these methods carry the same name;
        /// changing it changes the label on new records only.
        /// </summary>
        private string serviceName = "CardRecycleStock";

        #endregion

        #region 方法

        #region 取数据DataTable GetDataTable(userInfo， fieldName， values)
        /// <summary>
        /// 根据条件取DT
        /// </summary>
        /// <param name="userInfo">用户数据</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">查询值数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug hands back a start value that must be passed to EndDebug together with
            // the same MethodBase; EndDebug is reached only when the call succeeds, because every
            // failure path below rethrows before getting there.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The text log line is written before any connection is opened, so a call is traced
            // even when the databases are unreachable; the condition is rendered as fieldName in
            // (v1,v2,...), for example Code in (A1,B2).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values)+")");
            // Placeholder table carrying the entity table name; on every path that reaches the
            // return it has already been replaced by the table the manager produced.
            DataTable dt = new DataTable(CardRecycleStockEntity.TableName);

            // The helper type comes from the configured user-center database type, and the using
            // block disposes it after the finally below has closed it, on success and failure
            // alike.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened first because the access log just below
                    // and the exception logging in both catch blocks are written through it.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The access entry is recorded before the business query runs, so a call is
                    // logged even if the query itself then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center block so it is closed
                    // and disposed before the user-center helper, and so its catch can still log
                    // through an open user-center connection.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // A fresh manager is bound to this open business helper and to the
                            // caller's userInfo for this one call; nothing from it is kept on the
                            // service between calls.
                            var manager = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // Sorting is fixed to FieldSortCode here; this overload gives the
                            // caller no way to choose another order, unlike the overloads below.
                            dt = manager.GetDataTable(fieldName, values, CardRecycleStockEntity.FieldSortCode);
                            // The name is set again after the manager returns so the table that
                            // crosses the WCF boundary is always named after the entity table;
                            // DataTable serialization needs a non-empty TableName.
                            dt.TableName = CardRecycleStockEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Business-side failures are logged through the user-center helper and
                            // rethrown; the outer catch receives the same exception and logs it
                            // once more before it leaves the method.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection whether the
                            // query succeeded or threw, before the using block disposes the
                            // helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center connection or writing the
                    // access entry, as well as exceptions rethrown by the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, after the business helper is
                    // already gone.
                    userCenterDbHelper.Close();
                }
            }
            // Timing is closed only on the success path; a thrown exception leaves EndDebug
            // uncalled for this StartDebug value.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 取数据DataTable GetDataTable(userInfo， selectField， whereSql， sortCode)
        /// <summary>
        /// 按查询条件返回数据DataTable
        /// </summary>
        /// <param name="userInfo">用户数据</param>
        /// <param name="selectField">选择列列表</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序字段</param>
        /// <returns>实体数据</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same connection and logging pattern as the overload above, but the caller supplies
            // the column list, a raw where clause and the sort.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // whereSql is written verbatim into the text log, so the log shows exactly the
            // condition text the manager received.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql+ "，排序：" + sort);
            // An empty or null sort falls back to FieldSortCode; for example sort = "" becomes
            // FieldSortCode, while any non-empty value is passed through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CardRecycleStockEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(CardRecycleStockEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var manager = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // selectField and whereSql go to the manager exactly as received,
                            // including null when the caller omits them; what null means is
                            // decided by the manager.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = CardRecycleStockEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Exceptions from the inner block arrive here after having been logged once
                    // already and are logged again before rethrowing.
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Reached only after both helpers are closed and the query succeeded.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 取数据DataTable GetDataTable(userInfo， parameters， selectField= null， whereSql = null， sortCode)
        /// <summary>
        /// 按查询条件返回数据DataTable
        /// </summary>
        /// <param name="userInfo">用户数据</param>
        /// <param name="parameters">查询条件参数</param>
        /// <param name="selectField">选择列列表</param>
        /// <param name="sort">排序字段(为null则使用原值)</param>
        /// <returns>实体数据</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same as the where-clause overload, except the condition is a list of field/value
            // pairs handed to the manager rather than SQL text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the pair list into readable text for the log
            // line only; the pairs themselves are what reach the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Empty or null sort again falls back to FieldSortCode before the manager sees it.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CardRecycleStockEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(CardRecycleStockEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var manager = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // The manager overload takes its arguments in the order selectField,
                            // parameters, sort, which differs from this method's own parameter
                            // order.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = CardRecycleStockEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 取数据DataTable GetDataTableByPage(userInfo， out recordCount， sort， pageIndex， pageSize， selectField= null， whereSql = null， group= null)
        /// <summary>
        /// 按查询条件返回数据DataTable
        /// </summary>
        /// <param name="userInfo">用户数据</param>
        /// <param name="recordCount">总行数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页行数</param>
        /// <param name="selectField">选择列列表</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="group">分组语句</param>
        /// <returns>实体数据</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paging bypasses CardRecycleStockManager and calls DbLogic directly with the table
            // name and the Id field.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only pageIndex is recorded in the text log; pageSize and group are not.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Unlike the GetDataTable overloads, sort is not defaulted here, so an empty sort
            // reaches DbLogic as given.
            var dt = new DataTable(CardRecycleStockEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // DbLogic fills recordCount with the total row count and returns one
                            // page of rows, using FieldId as the key column; the out value is set
                            // only by this call, so no caller can read it unless the call
                            // completes.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, CardRecycleStockEntity.TableName, CardRecycleStockEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed after DbLogic returns so the serialized table always carries
                            // the entity table name.
                            dt.TableName = CardRecycleStockEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 取实体CardRecycleStockEntity GetEntity(userInfo， id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="id">实体Id</param>
        public CardRecycleStockEntity  GetEntity(BaseUserInfo userInfo, string id)
        {
            // Fetches one entity by Id through the manager, with the same open, log, query and
            // close sequence as the table readers.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // The local shares its name with the entity type; it holds null until the manager
            // returns, and whatever the manager returns, including null, is what the caller
            // receives.
            CardRecycleStockEntity CardRecycleStockEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var manager = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // The lookup runs on the business connection only; the user-center
                            // connection is used solely for the access entry and any exception
                            // logging.
                            CardRecycleStockEntity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return CardRecycleStockEntity;
        }
        #endregion

        #region 取实体CardRecycleStockEntity GetEntityByCode(userInfo， code)
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="code">实体编号</param>
        public CardRecycleStockEntity  GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Identical to GetEntity except that the lookup key is the entity code instead of the
            // Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            CardRecycleStockEntity CardRecycleStockEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit label is the fixed text passed here, not derived from the method
                    // name.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var manager = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // Whatever the manager returns for this code is returned unchanged, so
                            // callers must be prepared for the same results GetEntityByCode gives
                            // on no match.
                            CardRecycleStockEntity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return CardRecycleStockEntity;
        }
        #endregion

        #region 取实体属性等 GetIdByCode， GetNameByIdCode， GetNameById， GetProperty
        /// <summary>
        /// 根据Code取Id
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="code">实体编号</param>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to its Id by a single-column property lookup rather than loading the
            // whole entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left unassigned until the manager returns; every failure path rethrows, so it is
            // always set when the method returns.
            string property;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit label is fixed text recorded before the lookup runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var manager = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // The condition is the single pair FieldCode = code and the target
                            // column is FieldId; for code "C01" this reads the Id column of the
                            // row whose code is C01.
                            property = manager.GetProperty(new KeyValuePair<string, object>(CardRecycleStockEntity.FieldCode, code), CardRecycleStockEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// 根据编号返回名称
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="code">编号</param>
        /// <returns>指定名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same single-property lookup as GetIdByCode, with the name column as target instead
            // of the Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string property;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var manager = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // Condition FieldCode = code, target FieldName; the value comes back
                            // as a string from the manager.
                            property = manager.GetProperty(new KeyValuePair<string, object>(CardRecycleStockEntity.FieldCode, code), CardRecycleStockEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// 根据Id取名称
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="Id">Id</param>
        /// <returns>指定名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Same single-property lookup keyed by Id instead of code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string property;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var manager = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // Condition FieldId = Id, target FieldName; the parameter named Id is
                            // a string passed unchanged as the condition value.
                            property = manager.GetProperty(new KeyValuePair<string, object>(CardRecycleStockEntity.FieldId, Id), CardRecycleStockEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// 根据Id取某属性值
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">取值列</param>
        /// <returns>指定名称</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // General form of the Id-keyed lookups above: the caller names the column to read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both the Id and the requested column are written to the text log before any database
            // work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string property;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var manager = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // targetField reaches the manager unchanged, so it must name a column
                            // of the entity table; which columns are accepted is decided by the
                            // manager.
                            property = manager.GetProperty(new KeyValuePair<string, object>(CardRecycleStockEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// 按条件取属性值
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="parameter">属性与值</param>
        /// <param name="targetField">取值列</param>
        /// <returns>指定名称</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Generalises the lookups further: the condition is any single field/value pair, not
            // just Id or code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The log line builds Key=Value from the pair, calling ToString on the value, before
            // either connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string property;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var manager = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // The pair and target column go to the manager as received; if several
                            // rows satisfy the pair, the manager decides which value comes back.
                            property = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        /// <summary>
        /// 按条件取属性值
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="parameters">属性与值</param>
        /// <param name="targetField">取值列</param>
        /// <returns>指定名称</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // List form of the property lookup: several field/value pairs form the condition for a
            // single returned value.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string property;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var manager = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // The pair list is handed to the manager whole; how the pairs are
                            // combined into one condition is decided by the manager.
                            property = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region 设置属性int SetProperty(userInfo， id， parameters)
        /// <summary>
        /// 根据ID设置实体属性
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数集合</param>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates columns of the row with the given Id; unlike the readers, the audit entry is
            // written after the change rather than before the work starts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Starts at 0 and is replaced by the manager's result, which the summary documents as
            // the affected record count.
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // The update log is taken before SetProperty runs, so anything it
                            // reads from the row still reflects the values from before this
                            // update; swapping the two calls would change what the log can see.
                            string updateLog = dao.GetUpdateLog(id, parameters);
                            // No transaction is opened in this overload, so this single update
                            // runs under whatever mode the business helper uses by default.
                            resultCode = dao.SetProperty(id, parameters);
                            // The audit entry pairs the Id with the change description and is
                            // written only after SetProperty returned without throwing.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }

        /// <summary>
        /// 根据条件设置属性值
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="whereParameter">条件字段=值</param>
        /// <param name="parameters">属性字段=值</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Finds one row by a single condition pair and updates it by Id, so the update, the
            // update log and the audit entry are all keyed by the resolved Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // GetProperty returns a single Id for the condition; if several rows
                            // match, only the one it returns is updated here, and the multi-row
                            // overloads below must be used to reach all of them.
                            string id = dao.GetProperty(whereParameter, CardRecycleStockEntity.FieldId);
                            // The update log for the resolved Id is captured before the change,
                            // for the same reason as in the Id overload.
                            string updateLog = dao.GetUpdateLog(id, parameters);
                            // The resolved Id, not the original condition, is what the update and
                            // the audit entry use.
                            resultCode = dao.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }

        /// <summary>
        /// 根据条件设置属性值
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="whereParameters">条件字段=值</param>
        /// <param name="parameters">属性字段=值</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Multi-row form: every row matching the condition list is updated one by one, each
            // with its own update log and audit entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // All matching Ids are collected before any update runs, so the set of
                            // rows to change is fixed by the condition as it stood at lookup time.
                            string[] ids = dao.GetProperties(whereParameters, CardRecycleStockEntity.FieldId);
                            // With no matching Ids the loop is skipped and 0 is returned; no audit
                            // entry is written in that case.
                            foreach (string id in ids)
                            {
                                string updateLog = dao.GetUpdateLog(id, parameters);
                                // Per-row counts are summed; for three matched Ids each updating
                                // one row, the method returns 3.
                                resultCode += dao.SetProperty(id, parameters);
                                // One audit entry is written per Id, right after that row's
                                // update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件字段的值</param>
        /// <param name="parameter">属性项</param>
        /// <returns>影响数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Updates one column on every row whose field name has one of the given values, inside
            // a business transaction so that all rows change together or none do.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // values are joined with commas for the log, for example Code:A1,B2.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // The transaction starts before the Id lookup, so the lookup and every
                            // update share it.
                            businessDbHelper.BeginTransaction();
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // Ids are looked up from the name/values condition; a value that
                            // matches no row simply adds no Id.
                            string[] ids = dao.GetProperties(name, values, CardRecycleStockEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The single-pair GetUpdateLog overload matches the single-pair
                                // SetProperty call below, so log and update always describe the
                                // same column and value.
                                string updateLog = dao.GetUpdateLog(id, parameter);
                                // Counts add up across rows; for Ids x and y each changing one
                                // row, the result is 2.
                                resultCode += dao.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit happens only after every row has been updated and audited;
                            // audit entries go through the user-center helper, which is not part
                            // of this transaction.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolling back undoes every update made so far in this call before the
                            // failure is logged and rethrown.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件字段的值</param>
        /// <param name="parameters">属性与值</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like the single-pair overload above, but writes a list of column/value pairs to each
            // row, still inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // Opened before the lookup so the Id resolution and all updates run in
                            // the same transaction.
                            businessDbHelper.BeginTransaction();
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // When the condition field is spelled id in any letter case, the
                            // values are taken as Ids directly and no lookup is made; for name =
                            // "ID" and values {5, "x"} the Ids become "5" and "x".
                            if (name.ToLower() != "id")
                                ids = dao.GetProperties(name, values, CardRecycleStockEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            foreach (string id in ids)
                            {
                                // The update log is captured for each Id before its row is
                                // changed.
                                string updateLog = dao.GetUpdateLog(id, parameters);
                                // Per-row counts accumulate; the returned total is the sum over
                                // every Id processed.
                                resultCode += dao.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after the loop finishes; a failure on any Id rolls
                            // back the updates made to the earlier ones.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }

        /// <summary>
        /// 批量设置多笔纪录的某一个列
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="ids">Id字符数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值集合，与Id个数一相</param>
        /// <returns>影响的条数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Writes one column across many rows, taking the i-th value from updateValues for the
            // i-th Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays are joined with commas for the text log, so the log shows the Ids and
            // the values they are meant to receive side by side.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // This start entry is written before the length check, so it is recorded even
                    // for calls that are rejected below.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // The arrays must be the same length; for three Ids and two values the
                            // call is rejected here, before any transaction starts or any row
                            // changes.
                            if (ids.Length != updateValues.Length)
                            {
                                // The rejection is logged explicitly before it is thrown, and the
                                // catch below then logs the same exception again.
                                Exception exNotEqual = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exNotEqual);
                                throw exNotEqual;
                            }
                            // The transaction starts only after the length check has passed.
                            businessDbHelper.BeginTransaction();
                            // index advances in step with the foreach so that ids[i] is paired
                            // with updateValues[i]; for ids {a, b} and values {1, 2}, row a gets 1
                            // and row b gets 2.
                            int index = 0;
                            foreach (var id in ids)
                            {

                                string updateLog = dao.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));//取更新日志
                                // The per-row result is added to the total; with two Ids each
                                // updating one row the method returns 2.
                                resultCode += dao.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // One audit entry per Id, holding the change description captured
                                // before the update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                index++;
                            }
                            // All paired updates are committed together once the loop completes.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        /// <summary>
        /// 批量设置多笔纪录的某一个列(按编号)
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值集合，与Id个数一相</param>
        /// <returns>影响的条数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Code-keyed form of the batch column update: each code is paired with the value at
            // the same position, and all updates run in one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // The transaction starts before the first code is processed, so either
                            // all pairs are applied or none are.
                            businessDbHelper.BeginTransaction();
                            // index pairs codes[i] with updateValues[i]; there is no length check
                            // here, so a values array shorter than codes makes the indexer throw
                            // partway and the catch rolls back, while extra values are ignored.
                            int index = 0;
                            foreach (var code in codes)
                            {
                                // Updates by the code condition directly, without first resolving
                                // Ids or capturing an update log, so the returned total sums
                                // whatever counts the manager reports for each code.
                                resultCode += dao.SetProperty(new KeyValuePair<string, object>(CardRecycleStockEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The audit entry records the code, the column and the new value,
                                // since no before-image is captured in this method.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                index++;
                            }
                            // Committed only after every code has been processed.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        #endregion

        #region 取多属性string[] GetProperties(userInfo， fieldName， values， targetField)
        /// <summary>
        /// 获取指定key值个数数组
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">条件字段的人个数值</param>
        /// <param name="targetField">取值列</param>
        /// <returns>对应每个key的指定名称</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Reads one column for every row whose fieldName value is in values and returns those
            // column values as an array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The condition is rendered as fieldName in (v1,v2,...) for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] property;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var manager = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // The array comes straight from the manager; its length follows the
                            // matched rows, not necessarily the number of values supplied.
                            property = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// 获取指定key值个数数组
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="whereParameters">属性字段=值</param>
        /// <param name="targetField">取值列</param>
        /// <returns>对应每个key的指定名称</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // List form of GetProperties: the condition is a set of field/value pairs instead of
            // one field with several values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] property;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var manager = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // The pair list and target column are passed through unchanged; the
                            // order of the returned values is whatever the manager produces.
                            property = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion


        #region 增删改Add(userInfo， entity， out statusCode， out statusMessage)
        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="userInfo">当前操作者信息</param>
        /// <param name="entity">实体数据</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>新增记录的Id</returns>
        public string Add(BaseUserInfo userInfo, CardRecycleStockEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns its new Id, with status code and message set only
            // when the insert succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            // Starts empty and is replaced by the Id AddEntity returns.
            string resultId = string.Empty;
            // statusCode is cleared first, while statusMessage is assigned only on the success
            // path; a failure leaves the method by exception, so the caller never sees either out
            // value then.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // AddEntity writes the entity and returns the Id it was stored under.
                            resultId = dao.AddEntity(entity);
                            // The status is fixed to OKAdd once the insert returns; this method
                            // sets no other status value.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message is looked up from the code through the manager, so its
                            // wording is decided there.
                            statusMessage = dao.GetStateMessage(statusCode);
                            // The audit entry is written after the insert so it can include the
                            // new Id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + resultId + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultId;
        }
        #endregion

        #region Update(userInfo， entity， out statusCode， out statusMessage)
        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="userInfo">当前操作者信息</param>
        /// <param name="entity">实体数据</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响记录数</returns>
        public int Update(BaseUserInfo userInfo, CardRecycleStockEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity, recording a change description first and then the audit entry,
            // and returns the manager's affected-row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int resultCode = 0;
            statusCode = string.Empty;
            string strUpdate = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // The change description is produced before UpdateEntity runs, so
                            // anything it reads from the stored row still holds the values from
                            // before the update.
                            strUpdate = dao.GetUpdateLog(entity);
                            // The count from UpdateEntity is returned as-is, so 0 reaches the
                            // caller whenever the manager reports that no row was changed.
                            resultCode = dao.UpdateEntity(entity);
                            // OKUpdate is set whenever UpdateEntity returns, whatever count it
                            // reports.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dao.GetStateMessage(statusCode);
                            // The audit entry combines the entity Id with the change description
                            // captured before the update.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strUpdate);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        #endregion

        #region SetDeleted(userInfo， id)
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="id">Id</param>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Changes the delete state of one row by Id; the audit entry is written before the
            // change is attempted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Because this entry precedes the update, a call that later fails still leaves
                    // an audit record for the Id.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // The second argument to the manager is false; the result is the
                            // manager's affected count for this Id.
                            resultCode = dao.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }

        /// <summary>
        /// 置删除状态(按条件) 多条
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="parameter">条件</param>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Changes the delete state of every row matching a single field/value condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The condition is rendered as Key=Value by calling ToString on the value, both here
            // and in the audit entry below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // This manager overload takes the pair alone, with no second argument,
                            // unlike the Id and list overloads.
                            resultCode = dao.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }

        /// <summary>
        /// 置删除状态(按条件) 多条
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="parameters">主键或其他维护字符的(字段=值)</param>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Changes the delete state of rows matching a list of field/value pairs, with the
            // audit entry written before the change.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // The list overload is called with false as its second argument,
                            // matching the Id overload.
                            resultCode = dao.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }

        /// <summary>
        /// 根据编号置删除状态
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="code">编号</param>
        /// <returns>影响数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Changes the delete state of rows with a given code; here the audit entry follows the
            // change, so it is written only when the update succeeded.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // Builds the condition FieldCode = code and passes it to the
                            // single-pair overload, so every row carrying that code is affected.
                            resultCode = dao.SetDeleted(new KeyValuePair<string, object>(CardRecycleStockEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        #endregion

        #region 批量处理用的函数 BatchAdd， BatchUpdate， BatchSetDelete， BatchSetDeleteByCodes
        /// <summary>
        /// 批量新增记录
        /// </summary>
        /// <param name="userInfo">当前操作者信息</param>
        /// <param name="entities">实体数据</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>新增记录的Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, CardRecycleStockEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one business transaction and returns only the Id of the last
            // one inserted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            string resultId = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // The transaction starts before the first insert, so a failure on any
                            // entity undoes all inserts made in this call.
                            businessDbHelper.BeginTransaction();
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // With an empty array the loop is skipped, the method still reports
                            // OKAdd, commits an empty transaction and returns an empty string.
                            foreach (CardRecycleStockEntity entity in entities)
                            {
                                // resultId is overwritten on each pass; for three entities the
                                // caller receives only the third Id, and the earlier Ids appear
                                // only in the audit entries.
                                resultId = dao.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + resultId + "）");
                            }
                            // The status is set before the commit; if the commit throws, the
                            // exception reaches the caller instead of these values.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dao.GetStateMessage(statusCode);
                            // Committed only after every entity has been inserted and audited.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultId;
        }

        /// <summary>
        /// 批量更新记录, 启用事务处理..批量
        /// </summary>
        /// <param name="userInfo">当前操作者信息</param>
        /// <param name="entities">实体集合</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响记录数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, CardRecycleStockEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one business transaction and returns the summed affected
            // counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            int resultCode = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // One transaction covers all updates, so a failure on any entity rolls
                            // back the ones before it.
                            businessDbHelper.BeginTransaction();
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            foreach (CardRecycleStockEntity entity in entities)
                            {
                                // Each entity's change description is captured before its own
                                // update runs.
                                string strUpdate = dao.GetUpdateLog(entity);
                                // Counts add up; for two entities each updating one row the method
                                // returns 2, and for an empty array it returns 0 with status
                                // OKUpdate.
                                resultCode += dao.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + strUpdate);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dao.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }

        /// <summary>
        /// 根据Id批量删除(根据Id置删除状态)
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="ids">Id数组</param>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Changes the delete state of all given Ids with a single manager call inside a
            // business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int resultCode = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry lists every Id and is written before the change, so it
                    // exists even when the update then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            // The array overload handles all Ids in one call; the second argument
                            // false matches the other Id-based calls.
                            resultCode = dao.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }

        /// <summary>
        /// 根据Id批量删除(根据编号置删除状态)
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="codes">编号集合</param>
        /// <returns>影响数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to Ids, then changes the delete state of those Ids in a business
            // transaction, auditing the resolved Ids afterwards.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int resultCode = 0;
            // Declared outside the try so the lookup result is in scope for both the delete call
            // and the audit entry.
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            var dao = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // The Id lookup runs before BeginTransaction, so it reads outside the
                            // transaction that the delete runs in.
                            ids = dao.GetProperties(CardRecycleStockEntity.FieldCode, codes, CardRecycleStockEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // Only Ids the lookup found are affected; a code with no matching row
                            // contributes nothing.
                            resultCode = dao.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // Written after the commit, so a failed delete leaves no audit entry,
                            // and it lists the resolved Ids rather than the codes.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return resultCode;
        }
        #endregion
        #endregion


        /// <summary>
        /// Updates a card stock record, inserts a recycle stock record and deletes the
        /// identity-number bindings for the card's number, all in one business transaction. Unlike
        /// the other methods it writes no debug timing, text log, audit entry or exception log, and
        /// exceptions are simply rethrown. The parameters share their names with the entity types,
        /// so inside the method those names refer to the passed objects.
        /// </summary>
        public string Add(BaseUserInfo userInfo, CardStockEntity CardStockEntity, CardRecycleStockEntity CardRecycleStockEntity, out string statusCode, out string statusMessage)
        {
            string resultId = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // All three changes below run on the same business transaction, so a
                            // failure in any one rolls back the other two.
                            businessDbHelper.BeginTransaction();
                            var managerCardStock = new CardStockManager(businessDbHelper, userInfo);
                            // The card stock update goes first, through a CardStockManager bound
                            // to the same helper and therefore to the same transaction.
                            managerCardStock.Update(CardStockEntity);

                            var manager = new CardRecycleStockManager(businessDbHelper, userInfo);
                            // This uses the manager's Add rather than the AddEntity call the other
                            // insert methods use, and its result becomes the returned Id.
                            resultId = manager.Add(CardRecycleStockEntity);

                            //删除证件绑定的账号
                            businessDbHelper.ExecuteNonQuery("delete  from t_CardNoAndPeople where IDNumber=" + businessDbHelper.GetParameter("IDNumber"), new IDbDataParameter[] { businessDbHelper.MakeParameter("IDNumber", CardStockEntity.Cardno) });
                            // The status code is OKAdd, while its message is looked up through the
                            // card stock manager, not the recycle stock manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = managerCardStock.GetStateMessage(statusCode);
                            // Commit happens only after the update, the insert and the binding
                            // deletion have all completed.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the card stock update, the recycle insert and any deleted
                            // bindings, then rethrows without logging.
                            businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer failures, such as opening the user-center connection, are rethrown
                    // without logging.
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // resultId is the Id returned by the recycle stock insert; the method returns only
            // after the commit succeeded.
            return resultId;
        }
    }
}
