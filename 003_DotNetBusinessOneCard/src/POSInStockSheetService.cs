/*
 * Serves POSInStockSheet records to callers through one repeated pattern. Each call starts a debug
 * timer and writes a text log line. It then opens a user-center database helper, used only for
 * audit and exception records, and a business database helper. The real work goes to a
 * POSInStockSheetManager built on the business helper, or to DbLogic for paging. Both helpers are
 * created, opened and closed inside each call, so the instance holds only a service label and two
 * connection strings. Writes that begin a business transaction commit after all rows and roll back
 * on any exception, while every exception is logged through the user-center helper and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Web;

using Newtonsoft.Json;

using DotNet.Utilities;
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// POSInStockSheet
    /// 单据
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class POSInStockSheetService : MarshalByRefObject, IPOSInStockSheetService, IPOSInStockSheetServiceAuto
    {
        #region 构造函数

        /// <summary>
        /// Label passed as the service name to every BaseLogManager audit entry and included in
        /// most text log lines; changing it changes the name recorded on every audit row this class
        /// writes.
        /// </summary>
        private string serviceName = "POSInStockSheet";

        /// <summary>
        /// Does nothing; the two connection strings below come from field initializers, which run
        /// on each construction before this body, so an instance keeps whatever BaseSystemInfo held
        /// at that moment and later changes to BaseSystemInfo do not reach it.
        /// </summary>
        public POSInStockSheetService()
        {
        }

        #region private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the database that receives audit entries and exception records;
        /// every method passes it to Open on its own freshly created user-center helper.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        #endregion

        #region private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        /// <summary>
        /// Connection string for the database holding the POSInStockSheet table; each method opens
        /// a new business helper with it, so a manager never outlives the call that created it.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #endregion

        #region DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表
        /// 取DataSet数据表01
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">WhereFieldName</param>
        /// <param name="values">FieldValues</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that EndDebug takes at the end of the method;
            // EndDebug sits after the using block and every catch rethrows, so it is reached only
            // when the call succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join renders the value list for this text log only; with fieldName Code and
            // values {"A","B"} the line shows Code in (A,B), while the real condition is built by
            // the manager from the array itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            DataTable dataTable = new DataTable(POSInStockSheetEntity.TableName);
            // The user-center helper is opened first and closed last; its finally runs Close and
            // the using then disposes it, on both the success and the failure path.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Reads write their audit entry before the business query runs, so a call that
                    // fails later still leaves an audit row for the attempt.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The manager is created only after Open so that every query it issues
                            // runs on this open business connection; it is bound to the caller's
                            // userInfo as well.
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // Sort is fixed to FieldSortCode in this overload; the caller chooses
                            // only the filter column and the list of values it must match.
                            dataTable = manager.GetDataTable(fieldName, values, POSInStockSheetEntity.FieldSortCode);
                            // The manager's table is renamed to the entity table name, so the
                            // returned table always carries that name whatever the manager called
                            // it.
                            dataTable.TableName = POSInStockSheetEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logging uses the user-center helper, which is still open here
                            // because its Close runs only in the outer finally.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // The same exception object is thrown on, so the outer catch below
                            // receives it and passes it to LogException through the same helper.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on success and on failure, before
                            // control returns to the outer try.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures of the user-center Open and of the audit write, as well as
                    // anything rethrown from the business block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Reached only when neither catch rethrew, which is the one path on which the debug
            // measurement is closed.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// 取数据表02
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="selectField">column1,column2,column3,...</param>
        /// <param name="whereSql">column1= value1 and column2=value2 and column3=value3,...</param>
        /// <param name="sort">ORDER BY column3,column2,column1 ...</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same two-helper pattern as the first overload; this one hands the caller's column
            // list, raw condition text and sort straight to the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log shows sort as the caller sent it, before the default below is applied, so a
            // null sort appears blank here even though the query orders by FieldSortCode.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // Null or empty sort falls back to FieldSortCode, while any other text is used
            // unchanged: sort null becomes FieldSortCode, sort "Id DESC" stays "Id DESC".
            if (string.IsNullOrEmpty(sort))
            {
                sort = POSInStockSheetEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(POSInStockSheetEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry for this read is written before the business connection is even
                    // opened.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // whereSql is passed on as condition text, so the caller supplies a
                            // whole expression such as column1 = value1 and column2 = value2;
                            // selectField and whereSql may both be null, as their defaults allow.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed as in the first overload so the table name does not depend
                            // on the manager.
                            dataTable.TableName = POSInStockSheetEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrown to the outer handler, which logs it again through the
                            // user-center helper before it leaves the method.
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
                    // Rethrows to the service caller; because of the class's
                    // IncludeExceptionDetailInFaults setting, the exception details travel back in
                    // the fault.
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// 取数据表03
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">条件 column1= ？ and column2= ？ and column3= ？ ...</param>
        /// <param name="selectField">column1,column2,column3,...</param>
        /// <param name="sort">ORDER BY column3,column2,column1 ...</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Third form of the table read: the condition arrives as name-value pairs instead of
            // SQL text, and the rest of the flow matches the second overload.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString renders the pairs only for this log line; the list itself goes to
            // the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the second overload: a null or empty sort becomes FieldSortCode
            // before the query.
            if (string.IsNullOrEmpty(sort))
            {
                sort = POSInStockSheetEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(POSInStockSheetEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row is written before the query, so a failed query still leaves it
                    // behind.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // Argument order to the manager is column list, condition pairs, sort;
                            // the pairs are the whole filter, with no implicit Id condition added.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = POSInStockSheetEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 取得分页数据
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="recordCount">输出：记录总数</param>
        /// <param name="sort">排序：ORDER BY column3,column2,column1 ...</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">column1,column2,column3,...</param>
        /// <param name="whereSql">column1= value1 and column2=value2 and column3=value3,...</param>
        /// <param name="group">group By,可为空</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paging bypasses the manager and calls DbLogic directly with the entity table name
            // and FieldId, so the page query is built from those two identifiers plus the caller's
            // sort, page and filter arguments.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log records the page index but not the page size.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(POSInStockSheetEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry comes before the page query, as with the other reads.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // recordCount is set only by this DbLogic call, and any exception
                            // before it propagates out, so the method never returns with it unset.
                            // sort gets no FieldSortCode default here, unlike GetDataTable, and
                            // group is passed through even when null.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, POSInStockSheetEntity.TableName, POSInStockSheetEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The page table is renamed to the entity table name just like the
                            // full reads.
                            dataTable.TableName = POSInStockSheetEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region POSInStockSheetEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">ID</param>
        /// <returns>实体</returns>
        public POSInStockSheetEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Returns the manager's entity for id without any check on the result, so a null from
            // the manager reaches the caller as null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            POSInStockSheetEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row for the single-entity read is written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // Lookup is by primary key only, using the caller's id string as
                            // received.
                            entity = manager.GetEntity(id);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region POSInStockSheetEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">Code</param>
        /// <returns>实体</returns>
        public POSInStockSheetEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Mirrors GetEntity but asks the manager for the row by its Code value rather than its
            // Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            POSInStockSheetEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Uses the by-code audit label and is written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // Whatever the manager returns for that code, null included, is
                            // returned unchanged.
                            entity = manager.GetEntityByCode(code);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号取Id
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a Code to an Id by reading FieldId from the row whose FieldCode equals
            // code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left unassigned here and set only inside the inner try; every path that skips that
            // assignment ends in a throw, so the return below always has a value.
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the lookup, so it exists even if the
                    // lookup fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // A single pair forms the condition: for code "S001" the manager reads
                            // FieldId where FieldCode equals "S001". What comes back when no row
                            // or several rows match is decided inside the manager's GetProperty.
                            value = manager.GetProperty(new KeyValuePair<string, object>(POSInStockSheetEntity.FieldCode, code), POSInStockSheetEntity.FieldId);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据Code取Name
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup shape as GetIdByCode, but FieldName is the column read back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row precedes the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // Condition column FieldCode, target column FieldName; the single
                            // string returned is the manager's answer for that condition.
                            value = manager.GetProperty(new KeyValuePair<string, object>(POSInStockSheetEntity.FieldCode, code), POSInStockSheetEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 根据Id取Name
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="Id">主键Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reads FieldName for the row whose FieldId equals Id; the parameter keeps its
            // capitalised name as declared.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row first, then the business read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // Condition FieldId = Id, target FieldName, through the same
                            // single-pair GetProperty used by the by-code lookups.
                            value = manager.GetProperty(new KeyValuePair<string, object>(POSInStockSheetEntity.FieldId, Id), POSInStockSheetEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 根据Id取属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键Id</param>
        /// <param name="targetField">要获取的列的值</param>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // General form of the by-Id reads: the caller names any target column, and the
            // condition is always FieldId equal to id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row first, before the value is read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // targetField is passed through as a column name with no check here,
                            // so any checking of it belongs to the manager.
                            value = manager.GetProperty(new KeyValuePair<string, object>(POSInStockSheetEntity.FieldId, id), targetField);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 取出单值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">要获取的列的值</param>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs for the log text before any connection is opened, so
            // a pair whose Value is null throws NullReferenceException at this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row is written before the business read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // The caller's pair is the whole condition; unlike GetProperty by Id,
                            // no FieldId condition is built here.
                            value = manager.GetProperty(parameter, targetField);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">要获取的列的值</param>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Multi-condition variant: the whole list of pairs is handed to the manager as one
            // condition for a single value of targetField.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row first, then the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // Returns one string for the combined condition; the pairs reach the
                            // manager in the order the caller listed them.
                            value = manager.GetProperty(parameters, targetField);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据Id设置列值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键Id</param>
        /// <param name="parameters">Name Value Pair对象</param>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Write path differs from the reads: no audit entry is written up front; it is added
            // only after the update returns, carrying the change log computed from the row before
            // the write.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the manager's SetProperty returns a count, which is then returned as
            // is.
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center helper is opened before the update although it is used only
                    // afterwards, so a user-center connection failure stops the call before any
                    // business row changes.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // Built before SetProperty so it can describe the row as it stood
                            // before the new values; swapping these two lines would compute the
                            // log after the change is in place.
                            string oldEntityLog = manager.GetUpdateLog(id, parameters);
                            // No transaction is begun here; this single update stands on its own.
                            value = manager.SetProperty(id, parameters);
                            // Written only when the update did not throw; if this Add fails, the
                            // update has already been applied and, with no transaction, stays in
                            // place.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + oldEntityLog);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameter">条件 Name Value Pair 对象</param>
        /// <param name="parameters">要设置的 Name Value Pair 对象</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Finds one Id matching whereParameter, then updates that row by Id exactly as the
            // first overload does.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // GetProperty yields a single FieldId string, so only the row with
                            // that one Id is written even when whereParameter matches more than
                            // one row.
                            string Id = manager.GetProperty(whereParameter, POSInStockSheetEntity.FieldId);
                            // Change log is taken for the found Id before the write, keeping the
                            // log-then-update order.
                            string oldEntityLog = manager.GetUpdateLog(Id, parameters);
                            value = manager.SetProperty(Id, parameters);
                            // The audit text names the Id that was updated, not the caller's
                            // condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + Id + ")：" + oldEntityLog);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">条件 Name Value Pair 对象</param>
        /// <param name="parameters">Name Value Pair 对象</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Applies the same set of new values to every row whose Id matches whereParameters,
            // one row at a time.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the per-row counts: three matching Ids each reporting 1 return 3, while
            // no match returns 0 with no writes and no audit rows.
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // All Ids are read before any write, so the loop works on the set that
                            // matched at lookup time.
                            string[] Ids = manager.GetProperties(whereParameters, POSInStockSheetEntity.FieldId);
                            // No transaction surrounds this loop, so if the third of five rows
                            // fails, the first two stay updated and audited while the exception
                            // propagates.
                            foreach (string Id in Ids)
                            {
                                // Each row gets its own pre-update log, taken just before that row
                                // is written.
                                string oldEntityLog = manager.GetUpdateLog(Id, parameters);
                                value += manager.SetProperty(Id, parameters);
                                // One audit row per updated Id, each with its own change log.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + Id + ")：" + oldEntityLog);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">条件列</param>
        /// <param name="values">条件列值数组</param>
        /// <param name="parameter">set ...</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Selects rows by name IN values and sets one column pair on each, all inside a single
            // business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over the object values is used only for this log line, rendering each
            // value with its ToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Begun before the Id lookup, so the lookup and all updates run on the
                            // same business transaction and are committed or rolled back together.
                            businessDbHelper.BeginTransaction();
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // With name Code and values {"A","B"}, this yields the Ids of the rows
                            // whose Code is A or B.
                            string[] Ids = manager.GetProperties(name, values, POSInStockSheetEntity.FieldId);
                            foreach (string Id in Ids)
                            {
                                // Single-pair overload of GetUpdateLog, matching the single pair
                                // that SetProperty writes next.
                                string oldEntityLog = manager.GetUpdateLog(Id, parameter);
                                value += manager.SetProperty(Id, parameter);
                                // Audit rows go through the user-center helper, which has no
                                // transaction begun here, so they are not covered by the business
                                // commit or rollback.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + Id + ")：" + oldEntityLog);
                            }
                            // Reached only after every row has been updated and audited.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // RollbackTransaction runs before the exception is logged, undoing
                            // every update made in the loop; only the business database is covered
                            // by it.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">条件列</param>
        /// <param name="values">条件列值数组</param>
        /// <param name="parameters">set ...</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same as the fourth overload but sets a list of pairs, and it skips the Id lookup
            // when the condition column is the Id itself.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Transaction starts before the Id lookup, so on the lookup path both
                            // the lookup and the updates share it.
                            businessDbHelper.BeginTransaction();
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            string[] Ids = null;
                            // name is lower-cased and compared with "id", so "Id", "ID" and "id"
                            // all take the direct path while any other column goes through
                            // GetProperties.
                            if (name.ToLower() != "id")
                                Ids = manager.GetProperties(name, values, POSInStockSheetEntity.FieldId);
                            else
                                Ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // Each Id gets its pre-update log, then the update, then an audit row,
                            // in that order.
                            foreach (string Id in Ids)
                            {
                                string oldEntityLog = manager.GetUpdateLog(Id, parameters);
                                // The counter sums the per-Id results of the list-of-pairs
                                // SetProperty.
                                value += manager.SetProperty(Id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + Id + ")：" + oldEntityLog);
                            }
                            // Commit comes after the last audit row; the audit rows themselves are
                            // outside this transaction.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all updates of this call before logging the failure.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 批量设置不同属性值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">条件Id数组</param>
        /// <param name="updateField">更新的属性</param>
        /// <param name="updateValues">更新的属性值数组</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids with updateValues by position and writes a different value of one column
            // to each row, inside a single transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log before the length check, so a null array throws
            // here, before the check or any connection.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike the other write methods, an opening audit entry is written before any
                    // work, in addition to one per updated row.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // Mismatched lengths are rejected before the transaction is begun: 3
                            // ids and 2 values raise the exception and no row is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception myEx = new Exception("源键值数组与更新键值数组数量不符");
                                // Logged here before it is thrown; the catch blocks below then
                                // handle it like any other failure.
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, myEx);
                                throw myEx;
                            }

                            // All per-row updates below share this transaction.
                            businessDbHelper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids: ids
                            // {"a","b"} with values {"1","2"} set the column to "1" on a and "2"
                            // on b.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Both this call and the next build the same single pair from
                                // updateField and updateValues[i], once for the change log and
                                // once for the write.
                                string oldEntityLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // value sums the counts, so two rows each reporting 1 return 2.
                                value += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + oldEntityLog);
                                i++;
                            }
                            // Committed only after every id has been written and audited.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the loop undoes all earlier rows of this batch before
                            // the exception is logged.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 按编号批量设置不同属性值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新的属性</param>
        /// <param name="updateValues">更新的属性值数组</param>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Works like SetBatchProperties, but each row is found by its Code and updated through
            // the manager's pair-based SetProperty, with no pre-update change log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // Here the transaction begins after the manager is created; all code
                            // updates share it.
                            businessDbHelper.BeginTransaction();
                            // codes and updateValues are matched by index with no length check in
                            // this method: the i-th code receives updateValues[i], so updateValues
                            // needs at least as many entries as codes or the indexing throws and
                            // the transaction rolls back.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The condition pair is FieldCode equal to code and the set pair
                                // is updateField with this position's value; the count the manager
                                // reports for that condition is added to value.
                                value += manager.SetProperty(new KeyValuePair<string, object>(POSInStockSheetEntity.FieldCode, code),
                                    new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text records the code, the field and the new value
                                // rather than an Id or the old values.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // Commit after all codes are processed; audit rows are already written
                            // through the user-center helper.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every code update of this call before the failure is
                            // logged.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 取多属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">条件列值数组</param>
        /// <param name="targetField">要获取的列名</param>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns targetField for every row whose fieldName is in values, as a string array
            // straight from the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The value list is joined only for the log; the array itself goes to the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row comes before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // The array comes back without reshaping; its length and order are
                            // whatever the manager produces.
                            value = manager.GetProperties(fieldName, values, targetField);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 取多属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">条件 Name Value Pair 对象</param>
        /// <param name="targetField">要获取的列名</param>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Same as the first GetProperties, but rows are selected by a list of name-value pairs
            // instead of one column and a value list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit row comes before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // All pairs together form the condition for which targetField values
                            // are returned.
                            value = manager.GetProperties(whereParameters, targetField);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region string Add(BaseUserInfo userInfo, POSInStockSheetEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">POSInStockSheetEntity</param>
        /// <param name="statusCode">操作状态代码</param>
        /// <param name="statusMessage">操作状态描述</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, POSInStockSheetEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the key the manager assigns, reporting success
            // through statusCode and statusMessage.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Starts empty and is replaced by AddEntity's key; on failure nothing is returned
            // because the exception propagates.
            string value = string.Empty;
            // statusCode is assigned up front while statusMessage is set only on success; every
            // other path throws, so both out values are set whenever the method returns.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // No transaction is begun for a single insert.
                            value = manager.AddEntity(entity);
                            // OKAdd is set once AddEntity returns without an exception; no other
                            // status is produced here.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager turns the status code string into the message text.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit row carries the new key and is written only after the
                            // insert succeeded.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + value + ")");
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region int Update(BaseUserInfo userInfo, POSInStockSheetEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">POSInStockSheetEntity</param>
        /// <param name="statusCode">操作状态代码</param>
        /// <param name="statusMessage">操作状态描述</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, POSInStockSheetEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity, logging the differences computed before the write, and returns
            // the manager's count of affected rows.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int value = 0;
            statusCode = string.Empty;
            // Declared outside the using blocks but read only inside the inner try.
            string entityLog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // Computed before UpdateEntity so it can compare the stored row with
                            // the incoming values; after the update the stored row would already
                            // match them.
                            entityLog = manager.GetUpdateLog(entity);
                            // Single update with no transaction, as in Add.
                            value = manager.UpdateEntity(entity);
                            // OKUpdate is set whenever UpdateEntity returns, even when the
                            // returned count is 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit row holds the entity's Id and the change log built before
                            // the write.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + entityLog);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 根据Id置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键Id</param>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row deleted by Id through the manager and returns its count; here the
            // audit entry is written before the change, unlike most other writes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Because this audit row is written first, it exists even if the later
                    // SetDeleted fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // A single manager call with no transaction; its count is returned as
                            // is.
                            value = manager.SetDeleted(id);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 根据条件置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">条件 column1= value1 and column2=value2 and column3=value3 ...</param>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks rows deleted by a single name-value condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Value.ToString() runs here and again in the audit text, so a pair whose Value is
            // null fails before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry with the condition is written before the deletion runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // The single pair is wrapped in a one-element array to reach the
                            // manager's array-of-pairs SetDeleted.
                            value = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据条件置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">条件 列值对</param>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // List form of SetDeleted: all pairs together select the rows to mark.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry comes first and records the rendered pairs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // The list goes to the manager's list overload without wrapping, and
                            // no transaction is begun.
                            value = manager.SetDeleted(parameters);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks rows deleted by Code; the audit entry is written only after the manager call
            // succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // Builds the one-pair condition FieldCode equal to code; how many rows
                            // it marks is decided by the manager, and that count is returned.
                            value = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(POSInStockSheetEntity.FieldCode, code) });
                            // Audit text records the code, not the Ids of the rows marked.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region string BatchAdd(BaseUserInfo userInfo, POSInStockSheetEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">POSInStockSheetEntity实体的数组</param>
        /// <param name="statusCode">操作状态代码</param>
        /// <param name="statusMessage">操作状态描述</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, POSInStockSheetEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity of the array inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten on each insert, so only the key of the last entity is returned; an empty
            // array returns string.Empty.
            string value = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Begun before the loop so that a failure on any entity rolls back all
                            // inserts made before it.
                            businessDbHelper.BeginTransaction();
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            foreach (POSInStockSheetEntity entity in entities)
                            {
                                // Each entity goes through the same AddEntity used by Add.
                                value = manager.AddEntity(entity);
                                // One audit row per inserted key, written through the user-center
                                // helper and therefore outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + value + "）");
                            }
                            // Status is set once after the loop, including for an empty array.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Committed after the status is set; if the commit throws, the catch
                            // rolls back and the already set status is never returned.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all inserts of this batch before logging the failure.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region int BatchUpdate(BaseUserInfo userInfo, POSInStockSheetEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">POSInStockSheetEntity</param>
        /// <param name="statusCode">操作状态代码</param>
        /// <param name="statusMessage">操作状态描述</param>
        /// <returns>返回影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, POSInStockSheetEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity in one transaction and returns the sum of the counts
            // UpdateEntity reports.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int value = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // All entity updates of this call share this one transaction.
                            businessDbHelper.BeginTransaction();
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            foreach (POSInStockSheetEntity entity in entities)
                            {
                                // Change log is computed per entity before its update, as in
                                // Update.
                                string entityLog = manager.GetUpdateLog(entity);
                                // Three entities each affecting one row return 3.
                                value += manager.UpdateEntity(entity);
                                // Audit row per entity with its Id and change log, outside the
                                // business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + entityLog);
                            }
                            // Status is set after the loop, even for an empty array, whose count
                            // is 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update of this batch before logging the failure.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量设置删除标志 根据 Id 集合
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">POSInStockSheet的Id数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks all given Ids deleted with one manager call inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The ids are joined for the log before any work, so a null array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry with the full Id list is written before the transaction starts,
                    // so it remains even when the deletion is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // Transaction wraps the single bulk call.
                            businessDbHelper.BeginTransaction();
                            // One call receives the whole array; the count is whatever that call
                            // reports for all Ids together.
                            value = manager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the bulk deletion before logging the failure.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量设置删除标志 根据编号集合
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Converts codes to Ids, marks those Ids deleted in a transaction, and audits the Ids
            // that were found.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int value = 0;
            // Declared outside the using blocks but used only inside the inner try.
            string[] Ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            POSInStockSheetManager manager = new POSInStockSheetManager(businessDbHelper, userInfo);
                            // The code-to-Id lookup runs before BeginTransaction, so it is not
                            // part of the transaction.
                            Ids = manager.GetProperties(POSInStockSheetEntity.FieldCode, codes, POSInStockSheetEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // The Ids from the lookup, not the codes, are handed to the array
                            // overload of SetDeleted.
                            value = manager.SetDeleted(Ids);
                            businessDbHelper.CommitTransaction();
                            // Written after CommitTransaction, so it lists the Ids that were
                            // committed rather than the codes the caller sent.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", Ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the deletion before the failure is logged and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

    }
}
