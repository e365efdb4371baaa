/*
 * Exposes one business table as a WCF service: list, paged, single-entity and single-column reads,
 * column updates, entity add/update and soft-delete calls, each delegated to
 * tMoneyINCardPlanManager or DbLogic. Every method follows the same path. It starts a debug timer
 * and writes a text log. It opens a user-center helper for audit and exception rows, then opens a
 * second helper on the business database and builds a manager around it for the real work. It
 * closes both helpers in finally blocks and ends the timer only on success. No mutable state is
 * shared between calls apart from the readonly connection strings, since each call creates and
 * closes its own helpers. Multi-row writes wrap the business work in a transaction. Audit rows go
 * through the other helper and so stay outside that transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DotNet.Utilities;
using System.ServiceModel;
using System.Data;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tMoneyINCardPlan
    /// MoneyINCardPlan
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tMoneyINCardPlanService : MarshalByRefObject, ItMoneyINCardPlanService, ItMoneyINCardPlanServiceAuto
    {
        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "tMoneyINCardPlan";

        /// <summary>
        /// Read once per service instance. Every method opens a helper on this connection first and
        /// hands that helper to BaseLogManager and BaseExceptionManager, so audit and exception
        /// rows are written here and never to the business database.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        // 方便之后分库
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 获取数据表 
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="fieldName">指定获取数据的键列</param>
        /// <param name="values">指定获取数据的键列对应值的数组</param>
        /// <returns>获取的数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The returned start marker is handed back to EndDebug just before the return. A call
            // that leaves through a throw never reaches EndDebug, so only successful calls are
            // closed off in the debug record.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Builds the text log before any database is opened. A null userInfo or a null values
            // array throws here, and that exception escapes without passing through
            // BaseExceptionManager. For fieldName Id and values {"a","b"} the condition part reads
            // Id in (a,b).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，" + "条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // The table is given a name up front so the variable is never null, even though the
            // manager's result replaces it on success.
            DataTable dataTable = new DataTable(tMoneyINCardPlanEntity.TableName);
            // The helper type comes from the user-center database type. The using block disposes
            // it after the finally below has already closed it, on success and when a catch
            // rethrows.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // Covers opening the user-center connection, the audit row and the whole nested
                // business block, so a failure anywhere in them reaches this try's catch.
                try
                {
                    // Opened before BaseLogManager.Instance.Add below, because that call writes
                    // its audit row through this helper.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodInfo.GetCurrentMethod());
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Only the business work sits in this inner try. Its catch still logs
                        // through the outer user-center helper, which is already open at this
                        // point.
                        try
                        {
                            // The business helper has its own connection string and database type.
                            // The manager below receives only this helper, so the query never
                            // touches the user-center database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // A fresh manager is built on every call around the open business
                            // helper and the caller's userInfo. It is not kept between calls
                            // because the helper it wraps is closed in the finally below.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // Rows whose fieldName column matches any entry of values are read,
                            // ordered by the entity's SortCode column. This overload has no sort
                            // parameter; the order is fixed here.
                            dataTable = dataBaseLogic.GetDataTable(fieldName, values, tMoneyINCardPlanEntity.FieldSortCode);
                            // The manager hands back its own table object, so the entity table
                            // name is set again. DataTable serialization needs a table name, and
                            // callers always see the same name whichever query produced the rows.
                            dataTable.TableName = tMoneyINCardPlanEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The rethrown exception leaves the inner try and is caught again by
                            // the outer catch, which logs it once more through the same
                            // user-center helper before it reaches the WCF caller.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally so the business connection is released whether the
                            // query succeeded or threw, before the using block disposes the
                            // helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // With IncludeExceptionDetailInFaults set on the class, the details of this
                    // exception go back to the WCF client inside the fault.
                    throw ex;
                }
                finally
                {
                    // Runs after the nested block has already closed the business helper, so the
                    // user-center connection is always the last one released.
                    dbHelper.Close();
                }
            }
            // Reached only when neither catch rethrew.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据表 
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="selectField">返回数据表的字段，默认为*</param>
        /// <param name="whereSql">查询条件,不含Where，默认为空</param>
        /// <param name="sort">排序，默认为数字编号SortCode</param>
        /// <returns>获取的数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same timing pattern as the key-list overload. Only calls that finish without an
            // exception reach EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Records sort as the caller passed it, before the default is applied, so an empty
            // sort shows as blank in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the SortCode column. An empty string "" becomes
            // FieldSortCode, but a single space is kept, because IsNullOrEmpty does not trim.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tMoneyINCardPlanEntity.FieldSortCode;
            }
            // Named after the entity table so the variable is never null before the manager call
            // replaces it.
            DataTable dataTable = new DataTable(tMoneyINCardPlanEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first because the audit row below is written through this helper
                    // before any business query runs.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodInfo.GetCurrentMethod());
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business database is opened only after the audit row succeeded.
                            // A failed audit write means the query never runs.
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // selectField and whereSql go to the manager unchanged, null included.
                            // Only sort has been defaulted by this method.
                            dataTable = dataBaseLogic.GetDataTable(selectField, whereSql, sort);
                            // The table name is reset so callers and serialization always see the
                            // entity table name.
                            dataTable.TableName = tMoneyINCardPlanEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The rethrow is caught again by the outer catch, so the same
                            // exception is logged twice through the user-center helper.
                            throw ex;
                        }
                        finally
                        {
                            // Released in finally so a failed query does not leave the business
                            // connection open.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Sends the exception on to the WCF caller with its details included in the
                    // fault.
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Skipped whenever either catch rethrows.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据表 
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">参数条件</param>
        /// <param name="selectField">返回数据表的字段，默认为*</param>
        /// <param name="sort">排序，默认为数字编号SortCode</param>
        /// <returns>获取的数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Start marker for EndDebug, which runs only when the query and both closes complete
            // without an exception.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // ParametersToString renders the name/value list for the text log. The sort logged is
            // the caller's, before the default below is applied.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Empty or null sort becomes the SortCode column, as in the overload that takes a
            // where clause.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tMoneyINCardPlanEntity.FieldSortCode;
            }
            // Starts as an empty named table so the variable is never null.
            DataTable dataTable = new DataTable(tMoneyINCardPlanEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be open before the audit row below, which writes through it.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodInfo.GetCurrentMethod());
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection opened after the audit row is stored.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager is bound to this call's business helper and is discarded
                            // when the helper closes.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // The manager's argument order differs from this method's: selectField
                            // comes first, then the condition list, then the sort. Keep that order
                            // when changing either side.
                            dataTable = dataBaseLogic.GetDataTable(selectField, parameters, sort);
                            // The table name is set again so every GetDataTable overload returns a
                            // table with the same name.
                            dataTable.TableName = tMoneyINCardPlanEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Caught once more by the outer catch, which logs it again before the
                            // WCF caller sees it.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally so the business connection is freed on both
                            // outcomes.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown to the caller after the user-center log entry.
                    throw ex;
                }
                finally
                {
                    // Closed last, after the nested business helper.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Holds the manager's rows, renamed to the entity table name.
            return dataTable;
        }

        /// <summary>
        /// 获取分页数据表 
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序，默认为数字编号SortCode</param>
        /// <param name="pageIndex">当前页数，默认为第一页</param>
        /// <param name="pageSize">每页显示记录数，默认为0（不启用分页）</param>
        /// <param name="selectField">返回数据表的字段，默认为*</param>
        /// <param name="whereSql">查询条件,不含Where，默认为空</param>
        /// <param name="group">分组，默认为空</param>
        /// <returns>获取分页数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Start marker for EndDebug, which runs only after a successful page read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The page size and group are not written to the text log. Only the fields, where
            // clause, sort and page index are.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Named before the query so the variable is never null.
            DataTable dataTable = new DataTable(tMoneyINCardPlanEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be open before the audit row below.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodInfo.GetCurrentMethod());
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No manager is created here. DbLogic is called directly with the
                            // business helper, the entity table name and FieldId as the key
                            // column. Unlike GetDataTable, sort gets no default, so a null sort
                            // reaches DbLogic as null.
                            businessDbHelper.Open(BusinessDbConnection);
                            // 不是用通用逻辑
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tMoneyINCardPlanEntity.TableName,
                                            tMoneyINCardPlanEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // recordCount is assigned only by the DbLogic call. Every path that
                            // reaches the return has gone through it and every other path ends in
                            // a throw, so a successful call always gives the caller a count along
                            // with the page.
                            dataTable.TableName = tMoneyINCardPlanEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The outer catch receives this same exception and logs it a second
                            // time.
                            throw ex;
                        }
                        finally
                        {
                            // Released in finally on both success and failure.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown to the WCF caller; no page or count is returned in this case.
                    throw ex;
                }
                finally
                {
                    // Closed after the business helper, in every outcome.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // The page rows, renamed to the entity table name.
            return dataTable;
        }

        /// <summary>
        /// 获取单位实体 
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">单位Id</param>
        /// <returns>数据实体</returns>
        public tMoneyINCardPlanEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Start marker; EndDebug is reached only if the lookup succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // A null userInfo throws here before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // The local shares its name with the entity type. C# still resolves static members
            // written as tMoneyINCardPlanEntity.X to the type, so static fields stay usable. Null
            // is kept only until the manager call returns.
            tMoneyINCardPlanEntity tMoneyINCardPlanEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit row, which is written through this helper.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodInfo.GetCurrentMethod());
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business database is opened only after the audit row is stored.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Built per call; it wraps the helper that is closed in the finally
                            // below.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // The id string is passed to the manager unchanged, and the manager's
                            // result, whatever it is for an unknown id, is returned as is.
                            tMoneyINCardPlanEntity = dataBaseLogic.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Logged here and again by the outer catch through the same helper.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally so the business connection never stays open after
                            // a failed read.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown to the WCF caller with exception details in the fault.
                    throw ex;
                }
                finally
                {
                    // Closed last, on every outcome.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // The entity from the manager.
            return tMoneyINCardPlanEntity;
        }

        /// <summary>
        /// 获取单位实体 
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">编号</param>
        /// <returns>数据实体</returns>
        public tMoneyINCardPlanEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // EndDebug runs only when the lookup completes without an exception.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The text log uses the method name rather than a numbered label, unlike the
            // GetDataTable overloads.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Null until the manager returns. The local shadows the type name, but static members
            // such as FieldCode still resolve to the type.
            tMoneyINCardPlanEntity tMoneyINCardPlanEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first because the audit row below is written through it.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodInfo.GetCurrentMethod());
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after the audit row has been written.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager lifetime is bound to this call's business helper.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // Looks the row up by its code column instead of its Id. The manager's
                            // result is returned unchanged.
                            tMoneyINCardPlanEntity = dataBaseLogic.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The outer catch logs this same exception again.
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released on both outcomes.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown to the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed after the business one.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Entity found by code.
            return tMoneyINCardPlanEntity;
        }

        /// <summary>
        /// 根据编号获取Id
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code"></param>
        /// <returns>公司Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Start marker; an exception skips EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // A null userInfo fails here, outside both try blocks.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // The local shares the method's name, which C# allows. It starts as an empty string
            // and is overwritten by the manager's result on success.
            var GetIdByCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be open before the audit row.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodInfo.GetCurrentMethod());
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened only after the audit row is stored.
                            businessDbHelper.Open(BusinessDbConnection);
                            // A per-call manager on the business helper.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // Builds a single condition, code column equals code, and asks the
                            // manager for the Id column of the matching row. The string the
                            // manager returns replaces the empty starting value.
                            GetIdByCode = dataBaseLogic.GetProperty(new KeyValuePair<string, object>(tMoneyINCardPlanEntity.FieldCode, code), tMoneyINCardPlanEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Caught again and logged a second time by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Released in finally.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown to the caller; the empty starting value is never returned on
                    // failure.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Whatever GetProperty returned for the code.
            return GetIdByCode;
        }

        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code"></param>
        /// <returns>单位实体</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Start marker for timing successful calls.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The text log names the code being looked up.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Starts empty and is replaced by the manager's result when the lookup finishes.
            var getNameByCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit row, which depends on it.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodInfo.GetCurrentMethod());
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business query starts only after the audit row is stored.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager scoped to this call's business helper.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // Same condition as GetIdByCode, code column equals code, but asks for
                            // the Name column instead of Id.
                            getNameByCode = dataBaseLogic.GetProperty(new KeyValuePair<string, object>(tMoneyINCardPlanEntity.FieldCode, code), tMoneyINCardPlanEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The outer catch will log this exception again.
                            throw ex;
                        }
                        finally
                        {
                            // Closed on success or failure.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown to the WCF caller.
                    throw ex;
                }
                finally
                {
                    // Closed after the business helper.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // The name read by code.
            return getNameByCode;
        }

        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="Id"></param>
        /// <returns>单位实体</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Start marker; EndDebug is skipped on any exception.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The text log includes the Id being looked up.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // The local shares the method name and starts empty until the manager answers.
            var GetNameById = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before writing the audit row.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodInfo.GetCurrentMethod());
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business database opened after the audit row.
                            businessDbHelper.Open(BusinessDbConnection);
                            // A new manager per call.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // Condition is the Id column equal to Id, target is the Name column.
                            // It uses the same manager call as the two code-based lookups with a
                            // different key column.
                            GetNameById = dataBaseLogic.GetProperty(new KeyValuePair<string, object>(tMoneyINCardPlanEntity.FieldId, Id), tMoneyINCardPlanEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Freed in finally.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown after logging.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // The name read by Id.
            return GetNameById;
        }

        /// <summary>
        /// 获取对象属性值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">对象Id</param>
        /// <param name="targetField">需要获取的列名</param>
        /// <returns>数据行对象</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Start marker for successful calls only.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Logs the Id and the requested column before anything is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Replaced by the manager's answer on success; on failure the method throws, so this
            // null is never returned.
            string getProperty = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be open before the audit row.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodInfo.GetCurrentMethod());
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after the audit row succeeds.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Built per call.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // Always filters on the Id column. targetField is passed through as
                            // the column to read, with no check against the entity's known fields
                            // in this method.
                            getProperty = dataBaseLogic.GetProperty(new KeyValuePair<string, object>(tMoneyINCardPlanEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Released on both outcomes.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown to the caller.
                    throw ex;
                }
                finally
                {
                    // Closed after the business helper.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // The column value for that Id.
            return getProperty;
        }

        /// <summary>
        /// 获取对象属性值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">需要获取的列名</param>
        /// <returns>数据行对象</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Start marker for EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() throws a NullReferenceException when Value is null. That
            // happens here, before any helper exists, so it is not passed through
            // BaseExceptionManager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // Overwritten by the manager's result on success.
            string getProperty = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit row.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodInfo.GetCurrentMethod());
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business database opened after auditing.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // The single condition pair is forwarded unchanged, so its key can
                            // name any column.
                            getProperty = dataBaseLogic.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The outer catch logs this exception again.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown to the caller.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // The column value for the matching condition.
            return getProperty;
        }

        /// <summary>
        /// 获取对象属性值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">需要获取的列名</param>
        /// <returns>数据行对象</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Start marker; skipped on error.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The whole condition list is rendered with ParametersToString for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            // Replaced by the manager's answer when the call succeeds.
            string getProperty = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so the audit row can be written.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodInfo.GetCurrentMethod());
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after the audit row.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // All pairs in the list are passed to the manager together as the
                            // condition.
                            getProperty = dataBaseLogic.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // The column value for the combined condition.
            return getProperty;
        }

        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">对应Id</param>
        /// <param name="parameters">列条件值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Start marker; only completed updates reach EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Logs the target Id and the name/value pairs before anything is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the manager reports updated rows.
            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit row is written at this point. The write methods add their audit row
                    // only after the update succeeds.
                    dbHelper.Open(UserCenterDbConnection);
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun for this single-Id update.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager on the business helper.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // 获取值
                            string updateLog = dataBaseLogic.GetUpdateLog(id, parameters);
                            // The update-log text was built just above, before this write, from
                            // the same id and parameters. It is stored only after the write
                            // returns, so a failed write leaves no audit row.
                            num = dataBaseLogic.SetProperty(id, parameters);
                            // 插入日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Logged here and again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Released on both outcomes.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown to the caller.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Row count reported by the manager's SetProperty.
            return num;
        }

        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameter">条件，对应条件</param>
        /// <param name="parameters">列条件值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Start marker for successful calls.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Both the condition and the new values are rendered for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Zero until the update reports a count.
            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened here; the audit row is written only after the update.
                    dbHelper.Open(UserCenterDbConnection);
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun here. The lookup and the update are separate
                            // calls on the same helper.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // Turns the condition into a single Id by reading the Id column of the
                            // matching row. That Id is passed unchecked to GetUpdateLog and
                            // SetProperty.
                            string id = dataBaseLogic.GetProperty(whereParameter, tMoneyINCardPlanEntity.FieldId);
                            // 获取值
                            string updateLog = dataBaseLogic.GetUpdateLog(id, parameters);
                            // Updates by the resolved Id, not by the original condition, so only
                            // the row with that Id changes.
                            num = dataBaseLogic.SetProperty(id, parameters);

                            // 插入日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The outer catch logs it again.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown.
                    throw ex;
                }
                finally
                {
                    // Closed after the business helper.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Row count for the single resolved Id.
            return num;
        }
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameters">条件，对应条件</param>
        /// <param name="parameters">列条件值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Start marker; EndDebug runs only if every Id was updated.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Condition list and new values are rendered for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the row counts across all matching Ids.
            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened up front; audit rows are added per Id inside the loop.
                    dbHelper.Open(UserCenterDbConnection);
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun in this overload, so updates finished before
                            // a failure are not rolled back by this method.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // 获取ID数组
                            string[] idArray = dataBaseLogic.GetProperties(whereParameters, tMoneyINCardPlanEntity.FieldId);
                            // Each Id gets its own update-log text, write and audit row, in that
                            // order. For Ids {"1","2"} each updating one row, num ends at 2. An
                            // empty Id array leaves num at 0.
                            foreach (var id in idArray)
                            {
                                // 获取值
                                string updateLog = dataBaseLogic.GetUpdateLog(id, parameters);
                                // Adds this Id's count to the running total.
                                num += dataBaseLogic.SetProperty(id, parameters);
                                // 插入日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Sum of rows updated over all matching Ids.
            return num;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">条件列名</param>
        /// <param name="values">条件对应值数组</param>
        /// <param name="parameter">列条件值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Start marker for EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // string.Join renders each object in values with ToString and writes null entries as
            // empty text. A null values array throws here, before anything is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // Accumulates counts across the matched Ids.
            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business block; audit rows go through it one per Id.
                    dbHelper.Open(UserCenterDbConnection);
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection must be open before the transaction below
                            // can begin on it.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Begun before the Id lookup, so the lookup and every update share one
                            // transaction that is committed or rolled back as a whole.
                            businessDbHelper.BeginTransaction();
                            // Created after the transaction starts so all its calls run inside it.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // 获取ID数组
                            string[] idArray = dataBaseLogic.GetProperties(name, values, tMoneyINCardPlanEntity.FieldId);
                            // Ids come from matching the name column against values. Each Id gets
                            // an update-log text, a write with the single pair and an audit row.
                            foreach (var id in idArray)
                            {
                                // 获取值
                                string updateLog = dataBaseLogic.GetUpdateLog(id, parameter);
                                // Audit rows are written through the user-center helper, outside
                                // the business transaction. After a rollback the audit rows of Ids
                                // handled earlier remain.
                                num += dataBaseLogic.SetProperty(id, parameter);
                                // 插入日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after every Id has been processed.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            businessDbHelper.RollbackTransaction();
                            // Logged after the rollback, so the business changes are already
                            // undone when the exception row is written.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The outer catch logs this exception again.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown to the caller.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Total rows updated within the committed transaction.
            return num;
        }
        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">条件列名</param>
        /// <param name="values">条件对应值数组</param>
        /// <param name="parameters">修改列条件值对列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Start marker for successful calls.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Null entries in values are logged as empty text. A null values array throws here,
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Sum of counts over the Ids handled.
            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business block for the per-Id audit rows.
                    dbHelper.Open(UserCenterDbConnection);
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Must be open before the transaction starts.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The Id lookup and all updates run inside this one transaction.
                            businessDbHelper.BeginTransaction();
                            // Created after the transaction starts.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // Filled on either branch below. A null name throws at ToLower, inside
                            // the transaction, and is rolled back by the catch.
                            string[] idArray = null;
                            // 获取ID数组
                            if (name.ToLower() != "id")
                            {
                                // For any column other than Id, the matching Ids are looked up
                                // first. For name Code and values {"A"}, idArray holds the Ids of
                                // rows whose Code is A.
                                idArray = dataBaseLogic.GetProperties(name, values, tMoneyINCardPlanEntity.FieldId);
                            }
                            else
                            {
                                // When name is id in any letter case (ToLower makes ID and Id
                                // match), the values themselves become the Ids without a lookup.
                                // {5, null} gives {"5", null}, so values that match no row still
                                // go to GetUpdateLog and SetProperty.
                                idArray = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Each Id gets its update-log text, then the write, then an audit row
                            // through the user-center helper.
                            foreach (var id in idArray)
                            {
                                // 获取值
                                string updateLog = dataBaseLogic.GetUpdateLog(id, parameters);
                                // Adds this Id's count. The whole list of pairs is written for
                                // every Id.
                                num += dataBaseLogic.SetProperty(id, parameters);
                                // 插入日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // Committed only after all Ids succeed. Audit rows written in the loop
                            // stay even if a later step rolls back.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            businessDbHelper.RollbackTransaction();
                            // Logged after the rollback has undone the business changes.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Caught again by the outer catch and logged again.
                            throw ex;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Total rows updated in the committed transaction.
            return num;
        }

        /// <summary>
        /// 设置Id对应的列值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">对应Id数组</param>
        /// <param name="updateField">更新的字段名</param>
        /// <param name="updateValues">需要更新的值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Start marker; EndDebug runs only if the whole batch commits.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Both arrays are joined for the text log. A null ids or updateValues array throws
            // here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Sum of counts across the id/value pairs.
            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first because the start audit row below is written through it.
                    dbHelper.Open(UserCenterDbConnection);
                    // This start row is written before any check or change, so it stays in the
                    // audit log even when the batch later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodInfo.GetCurrentMethod());
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection opened after the start row.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);

                            // Ids and values are paired by position, so their counts must match.
                            // With 3 ids and 2 values this throws before the transaction begins.
                            // The exception is logged here, then by the inner catch, which also
                            // calls RollbackTransaction, and once more by the outer catch.
                            if (ids.Length != updateValues.Length)
                            {
                                // The message text is what the caller receives in the fault.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                // Written through the user-center helper before the throw.
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                // The inner catch below receives this exception.
                                throw ex;
                            }

                            // Begun only after the length check passes, so every pair is written
                            // or rolled back together.
                            businessDbHelper.BeginTransaction();
                            // Index kept in step with the foreach over ids, so updateValues[i] is
                            // the value for the current id.
                            int i = 0;
                            // For ids {"7","9"} and values {"x","y"}, row 7 gets x and row 9 gets
                            // y in the updateField column.
                            foreach (var id in ids)
                            {
                                // The update-log text is built before the write, from the same
                                // single pair that the write uses.
                                var updateLog = dataBaseLogic.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                // One column updated per Id; the count adds to num.
                                num += dataBaseLogic.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // 插入日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);

                                // Must stay at the end of the loop body so the next id reads the
                                // next value.
                                i++;
                            }
                            // Committed only after every pair is written.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            businessDbHelper.RollbackTransaction();
                            // Logged after the rollback.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The outer catch logs it again.
                            throw ex;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown to the caller.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Total rows updated across all pairs.
            return num;
        }

        /// <summary>
        /// 设置Id对应的列值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="codes">用户编号</param>
        /// <param name="updateField">更新的字段名</param>
        /// <param name="updateValues">需要更新的值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Start marker for EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // A null codes or updateValues array throws while joining here, before any connection
            // is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code " + " in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Accumulates counts per code.
            int num = 0;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // This helper carries the audit and exception rows for the batch.
                    userDbHelper.Open(UserCenterDbConnection);
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Must be open before the transaction starts.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);

                            // Every code's update runs in this transaction.
                            businessDbHelper.BeginTransaction();
                            // Index kept in step with codes to pick the value for each code.
                            int i = 0;
                            // There is no length check in this method. With more codes than
                            // values, updateValues[i] throws IndexOutOfRangeException at the first
                            // extra code and the batch rolls back. With fewer codes, the extra
                            // values are ignored.
                            foreach (var code in codes)
                            {
                                // Updates by a code condition through the manager's condition/pair
                                // overload, with no Id lookup and no update-log text. The audit
                                // row records only the code, the field and the new value.
                                num += dataBaseLogic.SetProperty(new KeyValuePair<string, object>(tMoneyINCardPlanEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // 插入日志
                                BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);

                                // Advanced after the audit row so the next code takes the next
                                // value.
                                i++;
                            }

                            // Committed after all codes are processed. Audit rows are already
                            // written outside the transaction.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            businessDbHelper.RollbackTransaction();
                            // Logged after rollback through the user-center helper.
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            // The outer catch logs it again.
                            throw ex;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    // Rethrown.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Total rows updated across all codes.
            return num;
        }

        /// <summary>
        /// 获取属性值数组
        /// </summary>
        /// <param name="fieldName">指定获取数据的键列</param>
        /// <param name="values">指定获取数据的键列对应值的数组</param>
        /// <param name="targetField">需要获取的列名</param>
        /// <returns>数据行对象</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Start marker for successful calls.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // A null values array throws while joining here, outside the try blocks.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Replaced by the manager's array on success.
            string[] getProperties = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit row.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodInfo.GetCurrentMethod());
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after the audit row.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // Reads targetField for every row whose fieldName column matches an
                            // entry in values. The array is returned as the manager gives it.
                            getProperties = dataBaseLogic.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Values of targetField for the matched rows.
            return getProperties;
        }

        /// <summary>
        /// 获取属性值数组
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameters">参数对象</param>
        /// <param name="targetField">需要获取的列名</param>
        /// <returns>数据行对象</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Start marker for EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The condition list is rendered with ParametersToString for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Replaced by the manager's array on success.
            string[] getProperties = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit row.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodInfo.GetCurrentMethod());
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after auditing.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // All pairs are passed together as the condition and the manager's
                            // array is returned unchanged.
                            getProperties = dataBaseLogic.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Values of targetField for rows matching all pairs.
            return getProperties;
        }

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>新增对象的Id</returns>
        public string Add(BaseUserInfo userInfo, tMoneyINCardPlanEntity entity, out string statusCode, out string statusMessage)
        {
            // Start marker; EndDebug runs only after a successful add.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The text log carries no entity details.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Holds the Id returned by AddEntity.
            string newId = string.Empty;
            // statusCode is cleared up front, while statusMessage is assigned only inside the try.
            // Both get values whenever the method returns normally.
            statusCode = string.Empty;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Carries the audit row and any exception rows.
                    userDbHelper.Open(UserCenterDbConnection);
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun for this single insert.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // If the audit row below fails after this insert succeeds, the new row
                            // stays in the business database and the caller still gets an
                            // exception.
                            newId = dataBaseLogic.AddEntity(entity);
                            // Set to OKAdd whenever AddEntity returns. Failures reach the caller
                            // only as exceptions, never through statusCode.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager turns the code into its message text.
                            statusMessage = dataBaseLogic.GetStateMessage(statusCode);
                            // 插入日志
                            BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodInfo.GetCurrentMethod(), "新增，Id（" + newId + ")");
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            // Logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    // Rethrown; the out values are not delivered in that case.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // The Id produced by AddEntity.
            return newId;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tMoneyINCardPlanEntity entity, out string statusCode, out string statusMessage)
        {
            // Start marker for successful updates.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The text log carries no entity details.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // Set from UpdateEntity's count.
            int num = 0;
            // Cleared first; statusMessage is assigned only in the try.
            statusCode = string.Empty;
            // Declared outside the try and filled before the write.
            string updateLog = string.Empty;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Carries the audit row and exception rows.
                    userDbHelper.Open(UserCenterDbConnection);
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun for this single update.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // Built from the entity before UpdateEntity runs, so the write comes
                            // after the log text is produced.
                            updateLog = dataBaseLogic.GetUpdateLog(entity);
                            // The count returned by the manager. It is passed on as is, so 0 rows
                            // updated is still reported with OKUpdate.
                            num = dataBaseLogic.UpdateEntity(entity);
                            // Always OKUpdate when UpdateEntity returns, whatever the count.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // After this, the audit row reads entity.Id, so the entity's Id must
                            // be set.
                            statusMessage = dataBaseLogic.GetStateMessage(statusCode);
                            // 插入日志
                            BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "更新", System.Reflection.MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            // Logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    // Rethrown.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Rows updated by UpdateEntity.
            return num;
        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">对象Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Start marker for EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Logs the Id before any connection.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // Set from the manager's count.
            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit row that follows is written before the delete runs, so it stays
                    // even if the delete fails.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after the audit row.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // Marks the row with this Id as deleted through the manager, with
                            // false as the second argument. No transaction is begun here.
                            num = dataBaseLogic.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Rows marked by the manager.
            return num;
        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameter">条件</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Start marker for EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // A null parameter.Value throws a NullReferenceException here, before any helper is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            // Set from the manager's count.
            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit row right after is written before the delete, and it repeats the
                    // condition text.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after the audit row.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // The single condition is wrapped in a one-element array for the
                            // manager's array overload.
                            num = dataBaseLogic.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Rows marked for the condition.
            return num;
        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">条件</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Start marker for EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The condition list is rendered for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            // Set from the manager's count.
            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit row that follows is written before the delete and keeps the
                    // rendered condition list.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after auditing.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // The list is passed with false as the second argument, matching the
                            // single-Id overload. No transaction is begun here.
                            num = dataBaseLogic.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Rows marked for the condition list.
            return num;
        }

        /// <summary>
        /// 按编号设置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Start marker for EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // Logs the code before any connection.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            // Set from the manager's count.
            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the other SetDeleted overloads, no audit row is written before the
                    // delete; it is added after.
                    dbHelper.Open(UserCenterDbConnection);
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun for this call.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // Builds a one-element array holding a code-column condition. The
                            // audit row follows only if this succeeds.
                            num = dataBaseLogic.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tMoneyINCardPlanEntity.FieldCode, code) });
                            // 插入日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Rows marked for the code.
            return num;
        }

        /// <summary>
        /// 批量增加
        /// </summary>
        /// <param name="entities">实体数组</param>
        /// <param name="userInfo">用户登录信息</param>
        /// <returns>新增对象的Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, tMoneyINCardPlanEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Start marker; EndDebug runs only if the batch commits.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The text log carries no entity details.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten on each insert, so only the last new Id is returned: three entities
            // return the Id of the third. An empty array returns string.Empty with status OKAdd.
            string newId = string.Empty;
            // Cleared first; statusMessage is assigned only after the loop.
            statusCode = string.Empty;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Carries one audit row per inserted entity.
                    userDbHelper.Open(UserCenterDbConnection);
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Must be open before the transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // All inserts share this transaction.
                            businessDbHelper.BeginTransaction();
                            // Created after the transaction starts so its inserts run inside it.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // A null entities array throws here inside the try, so the transaction
                            // is rolled back.
                            foreach (var entity in entities)
                            {
                                // Each insert's Id goes into the audit row just after it.
                                newId = dataBaseLogic.AddEntity(entity);
                                // 插入日志
                                BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodInfo.GetCurrentMethod(), "Id（" + newId + "）");
                            }
                            // Status is set once, after every entity has been inserted.
                            statusCode = StatusCode.OKAdd.ToString();
                            // Message text for OKAdd from the manager.
                            statusMessage = dataBaseLogic.GetStateMessage(statusCode);
                            // Committed after the status is set. A failure here rolls back through
                            // the catch.
                            businessDbHelper.CommitTransaction();

                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            businessDbHelper.RollbackTransaction();
                            // Logged after rollback. Audit rows for entities inserted earlier
                            // remain, because they went through the user-center helper.
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            // The outer catch logs it again.
                            throw ex;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    // Rethrown.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // The Id of the last inserted entity, or empty.
            return newId;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="entities">实体数组</param>
        /// <param name="userInfo">用户登录信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tMoneyINCardPlanEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Start marker for EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The text log carries no entity details.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Sum of counts over all entities.
            int num = 0;
            // Cleared first; statusMessage is assigned after the loop.
            statusCode = string.Empty;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Carries the per-entity audit rows.
                    userDbHelper.Open(UserCenterDbConnection);
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Must be open before the transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // All updates share this transaction.
                            businessDbHelper.BeginTransaction();
                            // Created after the transaction starts.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // A null entities array throws inside the try and is rolled back.
                            foreach (var entity in entities)
                            {
                                // Each entity's log text is built before its own update.
                                var updateLog = dataBaseLogic.GetUpdateLog(entity);
                                // Adds each entity's count. For two entities updating one row
                                // each, num ends at 2.
                                num += dataBaseLogic.UpdateEntity(entity);
                                // 插入日志
                                BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // OKUpdate regardless of the total, including 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message text for OKUpdate.
                            statusMessage = dataBaseLogic.GetStateMessage(statusCode);
                            // Committed after all updates.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            businessDbHelper.RollbackTransaction();
                            // Logged after rollback. Audit rows already written remain.
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            // The outer catch logs it again.
                            throw ex;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    // Rethrown.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Total rows updated.
            return num;
        }

        /// <summary>
        /// 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">对象Id数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Start marker for EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // A null ids array throws while joining here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            // Set from the manager's count.
            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit row that follows lists every Id and is written before the delete,
                    // so it stays even if the delete fails.
                    dbHelper.Open(UserCenterDbConnection);
                    // 插入日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after the audit row.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // Wraps the single array call in a transaction, so either all Ids are
                            // marked or none are.
                            businessDbHelper.BeginTransaction();
                            // All Ids are handed to the manager in one call, with false as the
                            // second argument.
                            num = dataBaseLogic.SetDeleted(ids, false);
                            // Committed after the call returns.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolled back before the exception is logged.
                            businessDbHelper.RollbackTransaction();
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The outer catch logs it again.
                            throw ex;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Rows marked for all Ids.
            return num;
        }

        /// <summary>
        /// 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="codes">要删除对象代码数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Start marker for EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // A null codes array throws while joining here, outside the try blocks.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            // Set from the manager's count.
            int num = 0;
            // Declared outside the try and filled by the code-to-Id lookup.
            string[] ids = null;
            using (IDbHelper userDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Carries the audit row written after the commit.
                    userDbHelper.Open(UserCenterDbConnection);
                    // 使用默认的BusinessDbHelper
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the lookup.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tMoneyINCardPlanManager dataBaseLogic = new tMoneyINCardPlanManager(businessDbHelper, userInfo);
                            // Codes are turned into Ids before the transaction begins, so the
                            // lookup is not part of it.
                            ids = dataBaseLogic.GetProperties(tMoneyINCardPlanEntity.FieldCode, codes, tMoneyINCardPlanEntity.FieldId);
                            // Begun after the lookup; only the delete runs inside it.
                            businessDbHelper.BeginTransaction();
                            // Marks the resolved Ids, with false as the second argument, as in
                            // BatchSetDelete.
                            num = dataBaseLogic.SetDeleted(ids, false);
                            // Committed before the audit row, so an audit failure after this point
                            // leaves the rows marked.
                            businessDbHelper.CommitTransaction();
                            // 插入日志
                            BaseLogManager.Instance.Add(userDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // If the lookup itself threw, this rollback runs with no transaction
                            // begun by this method.
                            businessDbHelper.RollbackTransaction();
                            // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                            BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                            // The outer catch logs it again.
                            throw ex;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志，写数据数据库日志、事件日志，并抛出RaisefaultException
                    BaseExceptionManager.LogException(userDbHelper, userInfo, ex);
                    // Rethrown.
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    userDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            // Rows marked for the Ids resolved from the codes.
            return num;
        }
    }
}
