/*
 * Exposes reads, lookups, single and batch writes, and delete operations on the POSPanDianSheet
 * table as a WCF service. The work is handed to POSPanDianSheetManager, or to DbLogic for paging.
 * Every public method follows the same path: it starts a debug timer and writes a text log line.
 * It then opens a user-center connection, used only for audit and exception logging, and opens a
 * business connection nested inside it for the data work. Business-side failures are logged
 * through the user-center helper and rethrown, and both connections close in finally blocks in the
 * reverse of their opening order. Most batch writes run their loop inside one business
 * transaction, while single-row writes, SetProperty03 and all reads run without one. Because the
 * service behavior sets IncludeExceptionDetailInFaults, the rethrown exceptions reach WCF callers
 * as faults that carry their details.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.ServiceModel;
    using DotNet.Utilities;

    /// <summary>
    /// POSPanDianSheetService
    /// POS盘点作业
    /// 
    /// 版本：1.0
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class POSPanDianSheetService : MarshalByRefObject, IPOSPanDianSheetService, IPOSPanDianSheetServiceAuto
    {
        #region 构造函数

        /// <summary>
        /// Service name passed to every BaseLogManager.Add call in this class. It is also embedded
        /// in every LogUtil line except the one in the first GetDataTable overload. This lets audit
        /// rows written here carry the same service label whichever method wrote them. The field is
        /// never reassigned, so all calls on an instance share this value.
        /// </summary>
        private string serviceName = "POSPanDianSheet";

        /// <summary>
        /// Both connection strings are read from BaseSystemInfo by field initializers, which run
        /// once per instance. A change to BaseSystemInfo after an instance is built is therefore
        /// not seen by that instance. UserCenterDbConnection is always opened with a helper of
        /// BaseSystemInfo.UserCenterDbType. BusinessDbConnection is always paired with
        /// BusinessDbType. Pairing a connection string with the other type's helper would open the
        /// wrong database kind.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        /// <summary>
        /// Does nothing beyond the field initializers. Every method below creates, opens and closes
        /// its own helpers, so an instance keeps no per-call state between requests.
        /// </summary>
        public POSPanDianSheetService()
        {
        }

        #region 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">条件值数组</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug takes at the end of the method.
            // Every catch below rethrows, so EndDebug runs only when the whole call succeeds, and
            // a failed call never reaches it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // values must not be null, because String.Join in this log line would throw
            // ArgumentNullException before any connection opens. A null userInfo fails the same
            // way on RealName. For fieldName Code and values {"A1","B2"}, the logged condition
            // reads Code in (A1,B2).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");
            DataTable datatable = new DataTable(POSPanDianSheetEntity.TableName);
            // The user-center helper is created and opened first and closed last, and the business
            // helper lives entirely inside its try block. This nesting keeps the user-center
            // connection open while the inner catch logs a business-side failure. Swapping the
            // order would close the logging connection before the exception could be recorded.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // For reads, the audit entry is written before the business connection opens.
                    // The access is therefore recorded even when the query that follows fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager is built on the business helper after Open, so
                            // everything it runs goes through that open connection. It is created
                            // fresh for each call and is not kept on the instance.
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // This overload always sorts by FieldSortCode and gives the caller no
                            // sort choice, unlike the two overloads below. fieldName and values
                            // are passed through unchanged.
                            datatable = objBLL.GetDataTable(fieldName, values, POSPanDianSheetEntity.FieldSortCode);
                            // The table is renamed to the entity table name whatever name the
                            // manager gave it. A DataTable with an empty TableName cannot be
                            // serialized, and this result is returned across the WCF boundary.
                            datatable.TableName = POSPanDianSheetEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // An inner failure is logged through the user-center helper and
                            // rethrown. The rethrow then passes through the outer catch, which
                            // calls LogException again for the same exception before it leaves the
                            // method.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs whether or not the query succeeded. The enclosing using
                            // then disposes the helper, so the business connection is released
                            // before the outer finally closes the user-center one.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures on the user-center side, such as its Open or the audit Add,
                    // as well as rethrows from the inner block. It is handed the same dbHelper
                    // even when that helper's Open was the call that failed.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return datatable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序字段（为空采用默认排序按：SortCode）</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // selectField, whereSql and sort are concatenated as given, so null values appear as
            // empty text. The sort logged is the caller's value, recorded before the default below
            // replaces it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode: a caller passing "" gets rows
            // ordered by the sort-code column. A call with only userInfo binds to this overload,
            // because all three strings are optional. selectField and whereSql reach the manager
            // unchanged, nulls included.
            if (string.IsNullOrEmpty(sort))
            {
                sort = POSPanDianSheetEntity.FieldSortCode;
            }
            DataTable datatable = new DataTable(POSPanDianSheetEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // The manager receives the sort after the default above has been
                            // applied, so it never sees an empty sort from this path.
                            datatable = objBLL.GetDataTable(selectField, whereSql, sort);
                            datatable.TableName = POSPanDianSheetEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return datatable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回列</param>
        /// <param name="parameters">查询条件(key=Param_Equal 为等于查询条件   key=Param_Like为模糊查询条件)</param>
        /// <param name="sort">排序字段（为空采用默认排序按：SortCode）</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string selectField = null, string sort = null)
        {

            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The condition list is rendered with ConvertUtil.ParametersToString for the log only.
            // This method neither validates the keys nor checks for an empty list; the list
            // reaches the manager untouched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the whereSql overload. Its parameters come first, so
            // GetDataTable(userInfo, list) binds here rather than to the string overload, because
            // a list cannot convert to string.
            if (string.IsNullOrEmpty(sort))
            {
                sort = POSPanDianSheetEntity.FieldSortCode;
            }
            DataTable datatable = new DataTable(POSPanDianSheetEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            datatable = objBLL.GetDataTable(selectField, parameters, sort);
                            datatable.TableName = POSPanDianSheetEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return datatable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总数量</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页总数</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paging bypasses the manager and calls DbLogic directly on the business helper,
            // passing the table name and FieldId explicitly. Unlike the other reads, sort gets no
            // default here, so a null or empty sort is handed to DbLogic as it is.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());


            // The log records pageIndex but not pageSize or group, so two calls that differ only
            // in page size produce the same log text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable datatable = new DataTable(POSPanDianSheetEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // recordCount is assigned only by this DbLogic call. Every failure
                            // path rethrows, so the out parameter is set on every normal return,
                            // which C# requires before the method may return.
                            datatable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, POSPanDianSheetEntity.TableName, POSPanDianSheetEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            datatable.TableName = POSPanDianSheetEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return datatable;
        }
        #endregion

        #region 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>POSPanDianSheetEntity</returns>
        public POSPanDianSheetEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // id is logged before any validation. A null id logs as empty text and is still passed
            // on to the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            POSPanDianSheetEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // The lookup result is not checked here. Whatever the manager returns
                            // for an unknown or null id, null included, is returned directly;
                            // entity only starts as null so that it is definitely assigned.
                            entity = objBLL.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region 按编号取实例
        /// <summary>
        /// 按编号获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>POSPanDianSheetEntity</returns>
        public POSPanDianSheetEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            POSPanDianSheetEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // Looks up by the code column rather than the key. Which row comes
                            // back when several share a code, and what is returned when none
                            // match, are decided by the manager.
                            entity = objBLL.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion
        #region 按条件取Id--GetIdByCode
        /// <summary>
        /// 按条件取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>获取 Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // result has no initial value. The compiler accepts this because every path that
            // reaches the return goes through the assignment in the inner try, and every other
            // path rethrows.
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // Built on the manager's single-condition GetProperty, with FieldCode
                            // as the condition column and FieldId as the column to read. For code
                            // P001, the manager is asked for the Id column of the row whose Code
                            // is P001.
                            result = objBLL.GetProperty(new KeyValuePair<string, object>(POSPanDianSheetEntity.FieldCode, code), POSPanDianSheetEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 按条件取Name--GetNameByCode
        /// <summary>
        /// 按条件取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>获取 Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // Same lookup as GetIdByCode except that FieldName is the column read,
                            // so the two methods differ only in their target column and log text.
                            result = objBLL.GetProperty(new KeyValuePair<string, object>(POSPanDianSheetEntity.FieldCode, code), POSPanDianSheetEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 按主键取Name--GetNameById
        /// <summary>
        /// 按条件取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>获取 Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // The condition is on FieldId instead of FieldCode. This is the call
                            // GetProperty(userInfo, Id, FieldName) would make, but it is logged
                            // under its own method name and audit label.
                            result = objBLL.GetProperty(new KeyValuePair<string, object>(POSPanDianSheetEntity.FieldId, Id), POSPanDianSheetEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 获取属性
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">需要取值的字段名，多项逗号分隔</param>
        /// <returns>数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // targetField is passed through untouched. How several comma-separated
                            // columns are combined into the single string result is left to the
                            // manager, and this layer neither splits nor checks the list.
                            result = objBLL.GetProperty(new KeyValuePair<string, object>(POSPanDianSheetEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件(key=Param_Equal 为等于查询条件   key=Param_Like为模糊查询条件)</param>
        /// <param name="targetField">需要取值的字段名，多项逗号分隔</param>
        /// <returns>数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() runs in this log line before any connection opens, so a
            // null Value throws NullReferenceException here. A KeyValuePair cannot itself be null,
            // but a default one has a null Value and fails the same way.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            result = objBLL.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件(key=Param_Equal 为等于查询条件   key=Param_Like为模糊查询条件)</param>
        /// <param name="targetField">需要取值的字段名，多项逗号分隔</param>
        /// <returns>数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // The condition list goes to the manager as it is. The only use this
                            // layer makes of it beforehand is ConvertUtil.ParametersToString in
                            // the log line above.
                            result = objBLL.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">更新条件(key=Param_Lat为最新数据 key<>Param_Lat原始记录)</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Writes add no audit entry at this point. The entry is written after the
                    // update so that it can carry the change description.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // GetUpdateLog is called before SetProperty, so anything it reads from
                            // the business database reflects the row before this update. Moving it
                            // after the update would change what the log text is built from.
                            string log = objBLL.GetUpdateLog(id, parameters);

                            // No transaction is opened. If the audit Add that follows throws, this
                            // update has already been applied and stays, while the exception is
                            // logged and rethrown.
                            result = objBLL.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">查询条件(key=Param_Equal 为等于查询条件   key=Param_Like为模糊查询条件)</param>
        /// <param name="parameters">更新条件(key=Param_Lat为最新数据 key<>Param_Lat原始记录)</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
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
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // The single condition is first reduced to one Id string through
                            // GetProperty on FieldId. Only that one id is described, updated and
                            // audited, whereas SetProperty03 updates every Id that meets its
                            // conditions.
                            string id = objBLL.GetProperty(whereParameter, POSPanDianSheetEntity.FieldId);
                            string log = objBLL.GetUpdateLog(id, parameters);

                            result = objBLL.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按条件设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">查询条件(key=Param_Equal 为等于查询条件   key=Param_Like为模糊查询条件)</param>
        /// <param name="parameters">更新条件(key=Param_Lat为最新数据 key<>Param_Lat原始记录)</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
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
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // GetProperties returns the Id of each row meeting the conditions.
                            // Each id is described, updated and audited in turn, and the affected
                            // counts are summed. With ids {"7","9"} each updating one row, result
                            // ends at 2; no match leaves result at 0 with nothing written.
                            string[] ids = objBLL.GetProperties(whereParameters, POSPanDianSheetEntity.FieldId);
                            // No transaction wraps this loop. If the third of five updates throws,
                            // the first two updates and their audit entries remain.
                            foreach (string id in ids)
                            {
                                string log = objBLL.GetUpdateLog(id, parameters);

                                result += objBLL.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按条件设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">查询列名</param>
        /// <param name="values">查询条件值</param>
        /// <param name="parameter">更新条件(key=Param_Lat为最新数据 key<>Param_Lat原始记录)</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // values must not be null, because String.Join in the log would throw before any
            // connection opens. The update side is a single pair, rendered by the single-pair
            // ParametersToString overload.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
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
                            // BeginTransaction runs before the Id lookup, so the lookup and every
                            // update in the loop run inside one business transaction. A failure at
                            // any id rolls back all updates made earlier in the loop.
                            businessDbHelper.BeginTransaction();
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // name is the column matched against values, and FieldId is the column
                            // collected. The result is the Id of each matching row, which the loop
                            // below updates one by one.
                            string[] ids = objBLL.GetProperties(name, values, POSPanDianSheetEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = objBLL.GetUpdateLog(id, parameter);
                                // One key/value pair is applied to each id, and GetUpdateLog uses
                                // its single-pair overload to match. Each call's affected count is
                                // added to result.
                                result += objBLL.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commit happens only after every id has been processed. The audit
                            // entries written inside the loop go through dbHelper, and
                            // RollbackTransaction below is called on businessDbHelper alone.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback runs before the exception is logged and rethrown, so
                            // the business connection is released with no part of the batch
                            // applied.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">查询列名</param>
        /// <param name="values">查询条件值</param>
        /// <param name="parameters">更新条件(key=Param_Lat为最新数据 key<>Param_Lat原始记录)</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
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
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // When name is "id" in any letter case, values are taken as the Ids
                            // directly and no lookup runs; null elements stay null ids. For name
                            // ID and values {5, 6}, the ids are "5" and "6". For name Code, the
                            // Ids come from GetProperties. A null name throws on ToLower inside
                            // the try, so the catch rolls back.
                            if (name.ToLower() != "id")
                                ids = objBLL.GetProperties(name, values, POSPanDianSheetEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());


                            // Each id receives the whole parameter list, the counts are summed,
                            // and, as in SetProperty04, the entire loop commits or rolls back as
                            // one.
                            foreach (string id in ids)
                            {
                                string log = objBLL.GetUpdateLog(id, parameters);
                                result += objBLL.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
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
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量设置属性
        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">源键值数组</param>
        /// <param name="updateField">待更新的数据表字段</param>
        /// <param name="updateValues">更新数据（与源键值数组一一对应）</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // This audit entry marks the start of the batch and is written before any
                    // business work. It exists even when the batch then fails its length check or
                    // rolls back.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // ids and updateValues pair up by position, so their lengths must
                            // match. With 3 ids and 2 values nothing is updated, and the exception
                            // is thrown before BeginTransaction. A null array on either side has
                            // already failed earlier, in the String.Join of the log line.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exInput = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, exInput);
                                throw exInput;
                            }

                            businessDbHelper.BeginTransaction();
                            // index walks updateValues in step with the foreach over ids. For ids
                            // {"a","b"} and values {"1","2"}, updateField is set to "1" on a and
                            // to "2" on b, and the two affected counts are added to result.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // A new pair of updateField and the value at index is built for
                                // the description and again for the update, so both calls see the
                                // same field and value.
                                string log = objBLL.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));

                                result += objBLL.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);

                                index = index + 1;
                            }
                            // Commit follows the last id. Any failure inside the loop skips this
                            // line, and the catch rolls back every pair already applied.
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
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按编号设置批量属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号源键值数组</param>
        /// <param name="updateField">待更新的数据表字段</param>
        /// <param name="updateValues">更新数据（与源键值数组一一对应）</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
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
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // No length check precedes this loop. If updateValues is shorter than
                            // codes, updateValues[index] throws IndexOutOfRangeException and the
                            // catch rolls back the updates already made. Values beyond
                            // codes.Length are ignored.
                            businessDbHelper.BeginTransaction();
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // Each code goes to the manager's condition-based SetProperty with
                                // FieldCode as the key, so the manager resolves the rows itself.
                                // No GetUpdateLog is built, and the audit text records only the
                                // code, the field and the new value.
                                result += objBLL.SetProperty(new KeyValuePair<string, object>(POSPanDianSheetEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                index = index + 1;
                            }
                            // Commit covers all codes at once. No audit entry marks the start of
                            // this batch, unlike SetBatchProperties.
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
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 获取值列表
        /// <summary>
        /// 获取值列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="values">值</param>
        /// <param name="targetField">需要取值的字段名</param>
        /// <returns>数据列数据</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // Returns the targetField value of each row whose fieldName is among
                            // values. The same manager call resolves Ids for SetProperty04,
                            // SetProperty05 and BatchSetDeleteByCodes in this class.
                            result = objBLL.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按条件获取值列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">查询条件(key=Param_Equal 为等于查询条件   key=Param_Like为模糊查询条件)</param>
        /// <param name="targetField">需要取值的字段名</param>
        /// <returns>数据列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // Same as the overload above but driven by condition pairs.
                            // SetProperty03 uses this manager call, with FieldId as the target, to
                            // find the rows it updates.
                            result = objBLL.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 新增实体
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回操作状态码</param>
        /// <param name="statusMessage">返回操作状态信息</param>
        /// <returns>Id</returns>
        public string Add(BaseUserInfo userInfo, POSPanDianSheetEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string result = string.Empty;
            // statusCode starts empty and is set to OKAdd only after AddEntity returns.
            // statusMessage has no initial value, which the compiler allows because every normal
            // return passes through its assignment and every catch rethrows.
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
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // AddEntity's return value becomes the method's result and is also
                            // written into the audit text. That is why the audit entry follows the
                            // insert instead of preceding it.
                            result = objBLL.AddEntity(entity);
                            statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
                            // The message comes from the manager for the status code just set, so
                            // a caller receives the code and its text together.
                            statusMessage = objBLL.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 更新实体
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回操作状态码</param>
        /// <param name="statusMessage">返回操作状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, POSPanDianSheetEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            // statusCode gets a definite value up front; statusMessage is assigned only on the
            // success path, in the same way as in Add.
            statusCode = string.Empty;
            string log = string.Empty;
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
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // GetUpdateLog(entity) is taken before UpdateEntity, so anything it
                            // reads reflects the stored row before the change. The result is the
                            // manager's affected count, returned unchanged.
                            log = objBLL.GetUpdateLog(entity);

                            result = objBLL.UpdateEntity(entity);
                            statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
                            statusMessage = objBLL.GetStateMessage(statusCode);
                            // The audit text combines entity.Id with the change description built
                            // before the update, and runs without a transaction, after the update.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 置删除状态
        /// <summary>
        /// 按条件设置删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // For this delete the audit entry, carrying the Id, is written before the
                    // business connection opens. A delete that then fails is still recorded as
                    // attempted.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // The affected count comes straight from the manager, so a caller can
                            // tell from a 0 that no row was changed.
                            result = objBLL.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按条件设置删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件(key=Param_Equal 为等于查询条件   key=Param_Like为模糊查询条件)</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() appears in both the text log and the audit text. A null
            // Value therefore throws at the first of them, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            result = objBLL.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按条件设置删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件(key=Param_Equal 为等于查询条件   key=Param_Like为模糊查询条件)</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The full condition list is rendered into the audit text before any business
                    // work. The entry therefore shows the conditions given rather than the Ids
                    // they matched.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // The whole list goes to the manager in one call, without a
                            // transaction in this layer.
                            result = objBLL.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号设置删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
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
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // Unlike the other SetDeleted overloads, the audit entry here is
                            // written only after the manager call returns. A failing delete by
                            // code leaves the exception log but no audit entry of its own.
                            result = objBLL.SetDeleted(new KeyValuePair<string, object>(POSPanDianSheetEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量新增实例
        /// <summary>
        /// 批量新增实例
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">返回操作状态码</param>
        /// <param name="statusMessage">返回操作状态信息</param>
        /// <returns>Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, POSPanDianSheetEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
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
                            // BeginTransaction precedes the loop, so every AddEntity shares one
                            // transaction. A failure on any entity rolls back all the inserts made
                            // before it.
                            businessDbHelper.BeginTransaction();
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            foreach (POSPanDianSheetEntity entity in entities)
                            {
                                // result is overwritten on each pass, so only the last entity's Id
                                // is returned. Three entities return the third Id, and an empty
                                // array returns string.Empty while still reporting OKAdd.
                                result = objBLL.AddEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status values are set before CommitTransaction. If the commit
                            // throws, the exception propagates and the caller never sees these out
                            // values.
                            statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
                            statusMessage = objBLL.GetStateMessage(statusCode);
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
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量更新实例
        /// <summary> 
        /// 批量更新实例
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体组</param>
        /// <param name="statusCode">返回操作状态码</param>
        /// <param name="statusMessage">返回操作状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, POSPanDianSheetEntity[] entities, out string statusCode, out string statusMessage)
        {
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
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            foreach (POSPanDianSheetEntity entity in entities)
                            {
                                // Each entity's change text is built before its own update and
                                // written after it, giving one audit entry per entity. The counts
                                // are summed, so two entities updating one row each give 2.
                                string logStr = objBLL.GetUpdateLog(entity);
                                result += objBLL.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + logStr);
                            }
                            statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
                            statusMessage = objBLL.GetStateMessage(statusCode);
                            // Commit comes after the status values are set, as in BatchAdd. An
                            // empty array commits nothing, returns 0 and still reports OKUpdate.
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
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量置删除状态
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // ids must not be null, because String.Join in this log line would throw first. For
            // ids {"3","8"}, both the log and the audit text show 3,8.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry lists every requested Id and is written before the
                    // transaction begins, so it records the request even when the deletion then
                    // rolls back.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            // The whole Id array goes to the manager in a single SetDeleted call
                            // inside the transaction, and its count is returned as it is.
                            result = objBLL.SetDeleted(ids);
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
                            businessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
            int result = 0;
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
                            POSPanDianSheetManager objBLL = new POSPanDianSheetManager(businessDbHelper, userInfo);
                            // Codes are turned into Ids before BeginTransaction, so this lookup
                            // runs outside the transaction; only the SetDeleted call is covered by
                            // it.
                            ids = objBLL.GetProperties(POSPanDianSheetEntity.FieldCode, codes, POSPanDianSheetEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // The resolved Ids, not the codes, are marked, so codes that match no
                            // row simply contribute nothing to the count.
                            result = objBLL.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                            // The audit entry is written after CommitTransaction and lists the
                            // resolved Ids rather than the codes. Codes A and B matching Ids 4 and
                            // 9 produce the audit text Id：4,9.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
