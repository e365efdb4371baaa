/*
 * Wraps PosPanDianMainManager and DbLogic calls for the PosPanDianMain table as WCF service
 * operations. Each call follows the same sequence: open a user-center connection, open a business
 * connection inside it, build a manager on the business connection, run one read or write, then
 * close both connections in finally blocks. The user-center connection carries operation log
 * entries (BaseLogManager) and exception records (BaseExceptionManager). All table data moves over
 * the business connection. Most operations add a LogUtil text line and StartDebug/EndDebug timing,
 * and several multi-row writes wrap the business work in a transaction. The last four operations
 * also write PosPanDianDetail or stock rows, or run caller-supplied SQL, in one transaction with
 * the main-table row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    #region PosPanDianMainService 盘点服务接口

    /// <summary>
    /// PosPanDianMainService 盘点服务接口
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class PosPanDianMainService : MarshalByRefObject, IPosPanDianMainService, IPosPanDianMainServiceAuto
    {
        /// <summary>
        /// Service name passed to each BaseLogManager entry and to most LogUtil lines, so records
        /// from this class can be told apart from those of other services.
        /// </summary>
        private string serviceName = "PosPanDianMain";
        /// <summary>
        /// Connection strings are copied from BaseSystemInfo when the service instance is
        /// constructed. A later change to BaseSystemInfo does not reach an instance that already
        /// exists.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Every table read and write in this class goes over this business connection string. The
        /// user-center string above is used only to reach the log and exception stores.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region IBaseService 成员

        #region GetDataTable
        /// <summary>
        /// 获取数据表01-查询字段、键值对象
        /// </summary>
        /// <param name="fieldName">查询列</param>
        /// <param name="values">比较值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug needs at the end. EndDebug is not in
            // a finally block, so a call that throws never reaches it and records no timing.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // userInfo and values are dereferenced here, before any connection opens. A null
            // userInfo throws NullReferenceException, and a null values array makes string.Join
            // throw ArgumentNullException. Example: fieldName "Code" with values {"A1","B2"}
            // appears in the log as Code in (A1,B2).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件："
                + fieldName + " in (" + string.Join(",", values) + ")");

            // Placeholder named after the table. On success it is replaced by the manager's
            // result, and on failure the method throws, so callers only ever get the manager's
            // table from this method.
            DataTable dtReturn = new DataTable(PosPanDianMainEntity.TableName);

            // The outer using owns the user-center helper. It is opened first and closed last, so
            // the exception catches in the nested business block can still write their records
            // over it.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection must be open before the log entry below and
                    // before any exception record can be written.
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // The operation is logged before the business database is touched, so a read
                    // that later fails still leaves this entry behind.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The business helper is nested inside the user-center block and is disposed
                    // before the user-center helper is closed.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        try
                        {
                            // A failure to open the business connection lands in the inner catch
                            // and is recorded over the already open user-center connection.
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The manager is bound to this open helper and to the calling user,
                            // and lives only for this call.
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                                // This overload always orders by FieldSortCode, because it has no
                                // sort parameter. Callers needing another order use the overloads
                                // below.
                                dtReturn = businessManager.GetDataTable(fieldName, values,PosPanDianMainEntity.FieldSortCode);
                                // TableName is overwritten so the returned table carries
                                // PosPanDianMainEntity.TableName whatever name the manager gave
                                // it. DataTable serialization also fails when the name is empty.
                                dtReturn.TableName = PosPanDianMainEntity.TableName;
                            
                        }
                        catch (Exception ex)
                        {
                            // The exception is recorded and rethrown. The outer catch then
                            // receives the same exception and records it again, so one failure in
                            // the business block produces two exception entries.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure, so the business connection is
                            // released before control returns to the outer block.
                            dbHelperBusiness.Close();
                        }
                    }
                }

                catch (Exception ex)
                {
                    // Receives failures from opening the user-center connection or writing the log
                    // entry, plus anything rethrown by the inner block.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closing here, after the business helper has already been closed, keeps the
                    // user-center connection available for every exception record in this call.
                    dbHelperUserCenter.Close();
                }
            }

            // Reached only when no exception escaped, so only completed calls report timing.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dtReturn;
        }

        /// <summary>
        /// 获取数据表02 - sql，排序字段
        /// </summary>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">sql语句</param>
        /// <returns>数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same connection and logging sequence as the first overload. The difference is that
            // the caller supplies the column list, the condition text and the order.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are written into the log exactly as received. A null
            // whereSql appears as an empty stretch in the line, because string concatenation
            // treats null as empty.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件："
                + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to FieldSortCode, so the manager always receives an
            // ordering. Example: sort "" becomes FieldSortCode, while sort "Id desc" is passed on
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = PosPanDianMainEntity.FieldSortCode;
            }

            DataTable dtReturn = new DataTable(PosPanDianMainEntity.TableName);

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Logged before the business query, so the entry exists even if the query
                    // fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // A fresh manager is built for every call. No manager or connection is
                            // kept between calls on this service.
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // selectField and whereSql are forwarded exactly as received, together
                            // with the sort resolved above.
                            dtReturn = businessManager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as in the first overload: the returned
                            // table must carry the entity's table name.
                            dtReturn.TableName = PosPanDianMainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Recorded here and again in the outer catch after the rethrow.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Timing is recorded only for successful calls.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dtReturn;
        }

        /// <summary>
        /// 获取数据表03 - 查询字段、键值对象，排序字段
        /// </summary>
        /// <param name="parameters">键值对象</param>
        /// <returns>数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // This overload filters with key-value pairs instead of free-form condition text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the pair list for the log line. A null
            // userInfo throws here before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT："
                + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // As in the previous overload, a missing sort is replaced by FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = PosPanDianMainEntity.FieldSortCode;
            }

            DataTable dtReturn = new DataTable(PosPanDianMainEntity.TableName);

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Logged before the business query runs.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // The argument order differs from this method's own signature: the
                            // manager receives selectField first, then the parameter list, then
                            // sort.
                            dtReturn = businessManager.GetDataTable(selectField, parameters, sort);
                            // The name is reset so every DataTable leaving this service carries
                            // the table name.
                            dtReturn.TableName = PosPanDianMainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dtReturn;
        }

        /// <summary>
        /// 取分页数据表 - 分页
        /// </summary>
        /// <param name="recordCount">返回记录数</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序</param>
        /// <param name="group">分组</param>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // recordCount is an out parameter that only DbLogic.GetDataTableByPage assigns. Every
            // other path throws, so callers see a count only when the call succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line records the page index but not the page size or group.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT："
                + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Placeholder, replaced by the paged result on success.
            DataTable dtResult = new DataTable(PosPanDianMainEntity.TableName);

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Logged before paging starts.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // Paging goes straight through DbLogic rather than the manager.
                            // FieldId is passed as the key column next to sort. Unlike the
                            // GetDataTable overloads, a null or empty sort is not replaced with
                            // FieldSortCode here, and group is forwarded as received.
                            dtResult = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, 
                                PosPanDianMainEntity.TableName, 
                                PosPanDianMainEntity.FieldId, sort, pageIndex,pageSize, selectField, whereSql,group);
                            // Renamed so the paged table serializes under the entity's table name.
                            dtResult.TableName = PosPanDianMainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Recorded here and once more in the outer catch.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Timing is recorded only when the page was read without error.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dtResult;
        }
        #endregion
        #region GetEntity
        /// <summary>
        /// 取实体01 - 调用服务
        /// </summary>
        /// <param name="id">键</param>
        /// <returns></returns>
        public PosPanDianMainEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Reads one row by its Id and returns it as a PosPanDianMainEntity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Stays null until the manager returns. If the manager returns null for an Id it
            // cannot find, that null is what the caller receives.
            PosPanDianMainEntity returnEntity = null;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Logged before the lookup runs.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The manager is built on the business connection, so the entity is
                            // read from the business database.
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // The id string is passed through unchanged. Any conversion to the key
                            // type happens in the manager.
                            returnEntity = businessManager.GetEntity(id);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Not reached when the lookup throws.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnEntity;
        }
        /// <summary>
        /// 按编号取实体，编号列默认为Code
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public PosPanDianMainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, except the row is looked up by its code instead of its Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法："
                + "GetEntityByCode" 
                + "，获取实体 Code：" + code);

            // Null until the manager answers. A code with no match yields whatever the manager
            // returns in that case.
            PosPanDianMainEntity returnEntity = null;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // The entry is labelled 按编号取实体 in the operation log.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // The code is passed through unchanged. The manager decides which
                            // column it is matched against.
                            returnEntity = businessManager.GetEntityByCode(code);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnEntity;
        }
        #endregion

        #region GetProperty
        /// <summary>
        /// 按编号取Id，编号列默认为Code
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>主内容</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to its Id through a single GetProperty call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法："
                + "GetIdByCode" 
                + "，根据 Code：" + code + "，获取 Id");
            // Declared without a value. The compiler accepts this because every path that reaches
            // the return assigns it, and every other path throws.
            string strReturn;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // The operation label written here is 按Id取编号; log searches for this method
                    // must use that label.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // Filters on FieldCode and reads FieldId. The result is a single
                            // string, so if several rows share a code only the one value the
                            // manager returns comes back.
                            strReturn = businessManager.GetProperty(new KeyValuePair<string, object>(PosPanDianMainEntity.FieldCode, code), PosPanDianMainEntity.FieldId);
                            
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only after a successful lookup.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return strReturn;
        }

        /// <summary>
        /// 按编号取姓名，编号列默认为Code
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>主内容</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to its name through a single GetProperty call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法："
                + "GetNameByCode" 
                + "，根据 Code：" + code + "，获取 Name");
            // Assigned only inside the inner try. Any path that skips that assignment throws.
            string strReturn;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Written with the label 按Id取Name, the same label GetNameById uses below, so
                    // the two operations share one label in the log.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // Filters on FieldCode and reads FieldName, returning one string.
                            strReturn = businessManager.GetProperty(new KeyValuePair<string, object>(PosPanDianMainEntity.FieldCode, code), PosPanDianMainEntity.FieldName);
                            
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return strReturn;
        }

        /// <summary>
        /// 按Id取名称
        /// </summary>
        /// <param name="Id">键</param>
        /// <returns>主内容</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Resolves an Id to its name. This is GetProperty01 with targetField fixed to
            // FieldName.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法："
                + "GetNameById" 
                + "，根据 Id：" + Id + "，获取 Name");
            // Assigned only on the success path.
            string strReturn;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // Filters on FieldId and reads FieldName.
                            strReturn = businessManager.GetProperty(new KeyValuePair<string, object>(PosPanDianMainEntity.FieldId, Id), PosPanDianMainEntity.FieldName);
                            
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return strReturn;
        }

        /// <summary>
        /// 获取属性01 - Id
        /// </summary>
        /// <param name="id">键</param>
        /// <param name="targetField">目标数据列</param>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // targetField is logged and then passed through as a column name, so the caller
            // chooses which column comes back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Assigned only when the manager call returns.
            string strReturn;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Logged before the lookup.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // The condition column is always FieldId here. The caller supplies
                            // only the Id value and the target column.
                            strReturn = businessManager.GetProperty(new KeyValuePair<string, object>(PosPanDianMainEntity.FieldId, id), targetField);
                            
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return strReturn;
        }

        /// <summary>
        /// 获取属性02 - 键值对象
        /// </summary>
        /// <param name="parameter">键值对象</param>
        /// <param name="targetField">目标数据列</param>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any connection opens, so a pair with a null
            // Value throws NullReferenceException here and never reaches the database.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string strReturn;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Logged before the lookup.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // The caller's condition pair goes to the manager unchanged, so both
                            // the condition column and the target column are chosen by the caller.
                            strReturn = businessManager.GetProperty(parameter, targetField);
                            
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Skipped on failure.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return strReturn;
        }

        /// <summary>
        /// 获取属性03 - 键值对象
        /// </summary>
        /// <param name="parameters">键值对象</param>
        /// <param name="targetField">目标数据列</param>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Takes a list of condition pairs and returns one string value of targetField.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered into the log through ConvertUtil.ParametersToString
            // before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件："
                + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string strReturn;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Logged before the lookup.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // The whole pair list goes to the manager in one call, which yields a
                            // single string.
                            strReturn = businessManager.GetProperty(parameters, targetField);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return strReturn;
        }
        #endregion

        #region SetProperty
        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param name="id">键</param>
        /// <param name="parameters">键值对象</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns in parameters on the row with the given Id and returns the
            // manager's affected-row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The Id and the new values are logged before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:"
                + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Receives the count reported by the manager. It remains 0 if the method throws,
            // although the caller then gets the exception instead.
            int iReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No log entry is written up front in this method. The only entry is added
                    // after the update succeeds, and it carries the change description.
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // The change description is built before SetProperty runs, so whatever
                            // it reads from the row reflects the values as they were before this
                            // update.
                            string strLog = businessManager.GetUpdateLog(id, parameters);

                            // No transaction is opened for this single-row update.
                            iReturn = businessManager.SetProperty(id, parameters);
                            // Written over the user-center connection after the update, so a
                            // failed update leaves no entry of this kind. The text joins the Id
                            // with the description from GetUpdateLog.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(),
                                "更新 (Id:" + id + ")：" + strLog);
                        }
                        catch (Exception ex)
                        {
                            // Recorded here and again in the outer catch.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only when the update and its log entry both succeeded.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return iReturn;
        }

        /// <summary>
        /// 设置属性02 - 单个条件、键值对象
        /// </summary>
        /// <param name="whereParameter">更新的条件列、值</param>
        /// <param name="parameters">更新的列、值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates one row chosen by a single condition pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition and the new values are rendered into the log before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" 
                + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Holds the manager's count for the single resolved Id.
            int iReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // As in SetProperty01, no entry is logged before the update.
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // The condition is first resolved to one Id, and only that Id is
                            // updated. Other rows that also satisfy whereParameter are not changed
                            // by this call.
                            string strId = businessManager.GetProperty(whereParameter, PosPanDianMainEntity.FieldId);
                            // The description is taken before the write, so it reflects the
                            // pre-update row for strId.
                            string strLog = businessManager.GetUpdateLog(strId, parameters);
                            // Updates by the resolved Id rather than by the original condition.
                            iReturn = businessManager.SetProperty(strId, parameters);
                            // Logged after the update, with the resolved Id rather than the
                            // condition pair.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + strId + ")：" + strLog);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return iReturn;
        }

        /// <summary>
        /// 设置属性03 - 键值对象数组
        /// </summary>
        /// <param name="whereParameters">更新的条件列、值</param>
        /// <param name="parameters">更新的列、值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row that matches a list of conditions, one Id at a time.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list and the new values are logged before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（："
                + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Accumulates counts across all matched Ids.
            int iReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // All matching rows are resolved to Ids first, then updated one by
                            // one, so each row gets its own GetUpdateLog text and its own log
                            // entry.
                            string[] strIds = businessManager.GetProperties(whereParameters, PosPanDianMainEntity.FieldId);

                            // No transaction is opened in this overload, so updates that completed
                            // before a throwing one are not undone by this method. Example: if the
                            // third of five updates throws, the first two stay written.
                            foreach (string id in strIds)
                            {
                                // The description for each Id is taken just before that Id is
                                // written.
                                string strLog = businessManager.GetUpdateLog(id, parameters);
                                // Counts add up across rows. Example: three matching Ids that each
                                // update one row return 3, and no matches return 0.
                                iReturn += businessManager.SetProperty(id, parameters);
                                // One entry per updated Id, written after that Id's update.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only when every row was updated.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return iReturn;
        }

        /// <summary>
        /// 设置属性04 - 条件列，多值，单个值
        /// </summary>
        /// <param name="name">条件列</param>
        /// <param name="values">多个值</param>
        /// <param name="parameter">更新的列、值</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column on every row whose column name matches any of the given values,
            // inside one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is an object array. string.Join formats each element with ToString for the
            // log, and a null array throws ArgumentNullException here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（"
                + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            // Accumulates the per-Id counts.
            int iReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The transaction starts before the Id lookup, so the lookup and every
                            // per-row update run inside it and are committed or rolled back
                            // together.
                            dbHelperBusiness.BeginTransaction();
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // Rows whose name column matches any of the values are resolved to
                            // their Ids.
                            string[] strIds = businessManager.GetProperties(name, values,PosPanDianMainEntity.FieldId);
                            foreach (string id in strIds)
                            {
                                // Uses the single-pair overloads of GetUpdateLog and SetProperty,
                                // because only one column is set.
                                string strLog = businessManager.GetUpdateLog(id, parameter);
                                // Each Id's count is added. Example: two matched Ids, each
                                // updating one row, return 2.
                                iReturn += businessManager.SetProperty(id, parameter);
                                // Log entries go over the user-center connection, which is outside
                                // the business transaction, so entries written before a rollback
                                // remain.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                            }
                            
                            // Commits only after every Id has been updated.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the lookup and every update in the loop, then records the
                            // exception and rethrows it.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only after a commit.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return iReturn;
        }

        /// <summary>
        /// 设置属性05 - 条件列，多值，键值对象
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like SetProperty04 but sets several columns. Values in the Id column are also taken
            // directly, without a lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is formatted element by element for the log. A null array throws here before
            // any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（"
                + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Sum of affected rows across the Ids.
            int iReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The transaction covers the optional lookup and every update below.
                            dbHelperBusiness.BeginTransaction();
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);
                            // Filled by one of the two branches below.
                            string[] strIds = null;
                            // When name is "id" in any letter case, the values are taken as Ids
                            // and no lookup query runs. Any other column is first resolved to Ids
                            // through GetProperties. A null name throws here, inside the
                            // transaction, and the work is rolled back.
                            if (name.ToLower() != "id")
                                strIds = businessManager.GetProperties(name, values, PosPanDianMainEntity.FieldId);
                            else
                                strIds = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // The loop runs in array order. The first update that throws stops it
                            // and triggers the rollback below.
                            foreach (string id in strIds)
                            {
                                // The description is taken before the write for each Id.
                                string strLog = businessManager.GetUpdateLog(id, parameters);
                                // Counts add up per Id.
                                iReturn += businessManager.SetProperty(id, parameters);
                                // Entries are outside the business transaction and survive a
                                // rollback.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                            }

                            // Commits once, after all Ids are updated.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this call.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Recorded only after a commit.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return iReturn;
        }

        /// <summary>
        /// 批量更新 - 列值对应更新
        /// </summary>
        /// <param name="ids">条件</param>
        /// <param name="updateField">批量更新列</param>
        /// <param name="updateValues">批量更新值 - 列值对应更新</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Writes a different value to updateField for each Id, pairing ids and updateValues by
            // position.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log line. A null for either throws
            // ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in ("
                + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Total affected rows across all pairs.
            int iReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // A start entry is written before any update, and per-row entries follow in
                    // the loop, so a batch that fails partway still shows its start in the log.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // ids and updateValues are paired by position, so the arrays must be
                            // the same length. Example: ids {"3","8"} with updateValues {"x","y"}
                            // sets Id 3 to x and Id 8 to y. Two Ids with three values are rejected
                            // before any row changes.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception e = new Exception("源键值数组与更新键值数组数量不符");
                                // Recorded here and then again by each enclosing catch as the
                                // exception propagates.
                                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, e);
                                throw e;
                            }

                            // The transaction begins only after the length check passes.
                            dbHelperBusiness.BeginTransaction();
                            // Position shared by the two arrays. It advances once per Id.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // The description for this Id and value is taken before the write,
                                // so it reflects the old column value.
                                string strLog = businessManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The same column/value pair is built again for the write itself.
                                iReturn += businessManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));

                                // One entry per Id. These entries are outside the business
                                // transaction.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);

                                // Keeps updateValues aligned with the current Id.
                                index++;
                            }
                            // Commits only after every pair has been written.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all pairs written so far.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only after a commit.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return iReturn;
        }

        /// <summary>
        /// 批量更新 - 列值对应更新
        /// </summary>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Writes a different value to updateField for each code, pairing codes and
            // updateValues by position.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log line. A null for either throws before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法："
                + "SetBatchPropertiesByCode" 
                + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 "
                + string.Join(",", updateValues) + "）");
            // Sum of the counts the manager reports per code.
            int iReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No start entry is written here. Each code gets its own entry inside the
                    // loop.
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // All updates for the batch run in one transaction.
                            dbHelperBusiness.BeginTransaction();
                            // Position shared between codes and updateValues.
                            int index = 0;
                            // There is no length check in this method. updateValues[index] throws
                            // IndexOutOfRangeException when it is shorter than codes, which rolls
                            // back every earlier update. Values beyond codes.Length are ignored.
                            foreach (string code in codes)
                            {
                                // Updates through the manager's condition overload, keyed on
                                // FieldCode, instead of resolving codes to Ids first. The count
                                // the manager reports for that condition is added to the total.
                                iReturn += businessManager.SetProperty(new KeyValuePair<string, object>(PosPanDianMainEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));

                                // The entry records only the new value, since GetUpdateLog is not
                                // called in this method.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(),
                                    "更新：Code(" + code + ")，字段（"+ updateField +"）：" + updateValues[index]);

                                // Keeps updateValues aligned with the current code.
                                index++;
                            }
                            // Commits once, after every code has been processed.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every code updated so far. The per-code log entries
                            // already written remain.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only after a commit.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return iReturn;
        }
        #endregion

        #region GetStringProperties - 多值属性
        /// <summary>
        /// 取多属性01- 条件列及值
        /// </summary>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">列值</param>
        /// <param name="targetField">目标列</param>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns targetField for every row whose fieldName matches any of the values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array makes string.Join throw here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName
                + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            // Assigned only by the manager call. Other paths throw.
            string[] strrReturn;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Logged before the lookup.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // Returns the manager's array as is. BatchSetDeleteByCodes below uses
                            // the same manager call to turn codes into Ids.
                            strrReturn = businessManager.GetProperties(fieldName, values, targetField);
                            
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }   
            // Timing is recorded only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return strrReturn;
        }

        /// <summary>
        /// 取多属性02- 列键值对
        /// </summary>
        /// <param name="whereParameters">条件列及值</param>
        /// <param name="targetField">目标列</param>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Returns targetField for every row matching a list of condition pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The conditions are rendered into the log before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件："
                + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            // Assigned only by the manager call.
            string[] strrReturn;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Logged before the lookup.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // The same manager method backs the Id lookup in SetProperty03.
                            strrReturn = businessManager.GetProperties(whereParameters, targetField);
                            
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return strrReturn;
        }
        #endregion

        #region Add
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回编码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, PosPanDianMainEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity, returns its key, and reports an add status through the out
            // parameters.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");

            // Holds the key returned by the manager.
            string strReturn = string.Empty;
            // statusCode is cleared up front. statusMessage is assigned only on success, which the
            // compiler allows because every other path throws.
            statusCode = string.Empty;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No log entry is written before the insert. The only entry follows a
                    // successful insert.
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // The value AddEntity returns is passed back to the caller and also
                            // written into the log entry.
                            strReturn = businessManager.AddEntity(entity);

                            // The status is fixed to OKAdd, and the message text comes from the
                            // manager's mapping of that code.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = businessManager.GetStateMessage(statusCode);

                            // Written after the insert, so a failed insert leaves no add entry.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + strReturn + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return strReturn;
        }
        #endregion

        #region Update - 仅更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回编码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, PosPanDianMainEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity by its Id, returns the manager's count, and reports an update
            // status.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");

            int iReturn = 0;
            statusCode = string.Empty;

            // Change description captured before the write.
            string strLog = string.Empty;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);
                            // Taken before UpdateEntity, so it reflects the stored row as it was
                            // before this update.
                            strLog = businessManager.GetUpdateLog(entity);
                            // One row update without a transaction.
                            iReturn = businessManager.UpdateEntity(entity);

                            // The status is fixed to OKUpdate and the message comes from the
                            // manager.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = businessManager.GetStateMessage(statusCode);

                            // If entity.Id holds no value, Nullable ToString gives an empty
                            // string, so the entry then reads Id（）.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return iReturn;
        }
        #endregion

        #region SetDeleted - 虚拟删除
        /// <summary>
        /// 虚拟删除01
        /// </summary>
        /// <param name="id">键</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Sets the deleted state on one row chosen by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");


            // The manager's affected-row count.
            int iReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Logged before the business call, so the entry exists even if the delete
                    // fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");


                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // Passes false as the second argument. Every SetDeleted call in this
                            // class that takes such an argument passes false.
                            iReturn = businessManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return iReturn;
        }

        /// <summary>
        /// 虚拟删除02
        /// </summary>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Sets the deleted state on rows matching one condition pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException on a null Value, before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件："
                + parameter.Key +"="+ parameter.Value.ToString());

            int iReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // The condition is logged over the user-center connection before the business
                    // call.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(),"条件："
                + parameter.Key +"="+ parameter.Value.ToString());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);
                            // The single condition is wrapped in a one-element array to reach the
                            // manager's array overload. No flag argument is passed on this path,
                            // unlike SetDeleted01 and SetDeleted03.
                            iReturn = businessManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return iReturn;
        }

        /// <summary>
        /// 虚拟删除03
        /// </summary>
        /// <param name="parameters">字段名值对集合</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Sets the deleted state on rows matching a list of condition pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The list is rendered for the log before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数："
                + ConvertUtil.ParametersToString(parameters));

            int iReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // The condition list is logged before the business call.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(),"参数：" 
                        + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);
                            // The whole list goes to the manager in one call with false as the
                            // flag. No transaction is opened here.
                            iReturn = businessManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return iReturn;
        }

        /// <summary>
        /// 按编号 - 虚拟删除
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Sets the deleted state on rows with the given code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int iReturn = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Nothing is logged up front. The entry comes after the update.
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);
                            // The condition on FieldCode is built as a one-element array, the same
                            // form SetDeleted02 uses, with no flag argument.
                            iReturn = businessManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(PosPanDianMainEntity.FieldCode, code) });
                            // Logged after the update, so a failure leaves no entry for this code.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(),
                                "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return iReturn;
        }
        #endregion
        #endregion

        #region IPosPanDianMainServiceAuto 成员

        #region BatchAdd
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">返回编码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, PosPanDianMainEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts each entity in order inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");

            // Overwritten by each insert, so it ends up holding only the last entity's key. An
            // empty array returns an empty string.
            string strReturn = string.Empty;
            // Cleared first. statusMessage is assigned only on the success path.
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);

                            // One transaction covers every insert in the batch.
                            dbHelperBusiness.BeginTransaction();
                            // The manager is built after BeginTransaction on the same helper, so
                            // its inserts take part in that transaction.
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // If any insert throws, for example the fourth of five, the earlier
                            // inserts are rolled back with it. A null entities array throws inside
                            // the try and is rolled back too.
                            foreach (PosPanDianMainEntity entity in entities)
                            {
                                // Each insert returns its own key. Only the final one survives in
                                // strReturn.
                                strReturn = businessManager.AddEntity(entity);

                                // One entry per inserted key. These entries sit outside the
                                // business transaction and remain after a rollback.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + strReturn + "）");
                            }

                            // The status is set after the loop, so an empty array still reports
                            // OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = businessManager.GetStateMessage(statusCode);

                            // Commits only after every entity has been inserted.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert from this call, then records the exception and
                            // rethrows it.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only after a commit.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return strReturn;
        }
        #endregion

        #region BatchUpdate - 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">返回编码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, PosPanDianMainEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity in order inside one business transaction and returns the summed
            // count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");

            // Sum of per-entity counts. An empty array returns 0.
            int iReturn = 0;
            statusCode = string.Empty;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // One transaction covers all updates.
                            dbHelperBusiness.BeginTransaction();
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);
                            // Updates run in array order. A failure rolls back all earlier ones in
                            // this call.
                            foreach (PosPanDianMainEntity entity in entities)
                            {

                                // The description for each entity is taken before its own update.
                                string strLog = businessManager.GetUpdateLog(entity);
                                // Counts add up. Example: three entities each updating one row
                                // return 3.
                                iReturn += businessManager.UpdateEntity(entity);

                                // Entries are outside the business transaction and survive a
                                // rollback.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + strLog);
                            }

                            // Set after the loop, so an empty array still reports OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = businessManager.GetStateMessage(statusCode);

                            // Commits once, after all entities have been updated.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update from this call.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only after a commit.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return iReturn;
        }

        #endregion

        #region BatchSetDelete - 批量设置删除标志
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="ids">键数组</param>
        /// <returns></returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Sets the deleted state on all rows with the given Ids in one manager call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array makes string.Join throw here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids："
                + string.Join(",", ids));


            // The count returned by the manager.
            int iReturn = 0;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // The Ids are logged before the business call, so the entry exists even if it
                    // fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(),"Id：" 
                        + string.Join(",", ids));

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);
                            // The transaction wraps the single manager call, so whatever
                            // statements it issues commit or roll back together.
                            dbHelperBusiness.BeginTransaction();
                            // Passes the whole array with false as the flag.
                            iReturn = businessManager.SetDeleted(ids, false);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the manager's changes from this call.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only after a commit.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return iReturn;
        }

        /// <summary>
        /// 按编号批量设置删除标志
        /// </summary>
        /// <param name="codes">编号数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to Ids and then sets the deleted state on those Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code："
                + string.Join(",", codes));

            int iReturn = 0;
            // Filled by the code lookup and reused in the log entry after the commit.
            string[] ids = null;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            PosPanDianMainManager businessManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);

                            // Codes are turned into Ids before the transaction starts, so the
                            // lookup is not part of it.
                            ids = businessManager.GetProperties(PosPanDianMainEntity.FieldCode, codes, PosPanDianMainEntity.FieldId);

                            // The transaction covers only the delete-state change.
                            dbHelperBusiness.BeginTransaction();

                            // Acts on the resolved Ids. A code with no row contributes no Id.
                            iReturn = businessManager.SetDeleted(ids, false);

                            // Commits before the log entry is written.
                            dbHelperBusiness.CommitTransaction();

                            // Logged after the commit, listing the resolved Ids rather than the
                            // codes received.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(),"Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // Timing is recorded only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return iReturn;
        }
        #endregion

        #region IPosPanDianMainServiceBuildTableAuto 成员
        /// <summary>
        /// Saves a main row and its detail rows as one unit. With an Id of null or 0, the main row
        /// is inserted and receives a new key. With any other Id, every detail row whose MainID
        /// equals that Id is deleted and the main row is updated. Each supplied detail row is then
        /// stamped with the main key and inserted. Everything runs in one business transaction, and
        /// this method writes no debug timing, text log or exception record.
        /// </summary>
        public string 盘点保存(BaseUserInfo userInfo, PosPanDianMainEntity PosPanDianMainEntity, List<PosPanDianDetailEntity> PosPanDianDetailEntityLst,
            out string statusCode, out string statusMessage)
        {
            // Holds the main key as text. It is returned to the caller and converted back to an
            // int for each detail row.
            string servicePrimaryKey = "";
            // statusMessage is assigned only on the success path. Every other path throws.
            statusCode = string.Empty;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            // The transaction starts before the main-row write, so the main row,
                            // the detail delete and the detail inserts commit together.
                            dbHelperBusiness.BeginTransaction();

                            // The local variable is named after its own type. C# resolves the
                            // calls below to this instance's methods.
                            PosPanDianMainManager PosPanDianMainManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);
                            // The parameter is also named after its type, so this reads the
                            // incoming entity's Id. Both null and 0 count as new. Example: Id 0 is
                            // set to null, Add generates a key such as "15", and every detail row
                            // below gets MainID 15.
                            if (PosPanDianMainEntity.Id == null || PosPanDianMainEntity.Id == 0)
                            {
                                //产生新的SEQ_ID
                                PosPanDianMainEntity.Id = null;
                                // Add returns the generated key as a string.
                                servicePrimaryKey = PosPanDianMainManager.Add(PosPanDianMainEntity);
                            }
                            else
                            {
                                // Existing details for this main Id are removed first and the
                                // supplied list is inserted afterwards, so any detail missing from
                                // the list is gone after commit. Example: Id 42 with two stored
                                // details and a list of three ends with exactly three rows for
                                // MainID 42.
                                dbHelperBusiness.ExecuteNonQuery(" delete from PosPanDianDetail where  MainID  ="+PosPanDianMainEntity.Id);//删除子表单-主表ID
                                // On this path the key is the incoming Id as text.
                                servicePrimaryKey = PosPanDianMainEntity.Id.ToString();
                                // The main row is updated after its details are deleted, inside
                                // the same transaction.
                                PosPanDianMainManager.Update(PosPanDianMainEntity);
                            }


                            // The detail manager uses the same business helper, so its inserts
                            // join the open transaction.
                            PosPanDianDetailManager PosPanDianDetailManager = new PosPanDianDetailManager(dbHelperBusiness, userInfo);
                            // A null list throws NullReferenceException here, after the main row
                            // was written, and the rollback below undoes that write. An empty list
                            // leaves the main row with no details.
                            foreach (PosPanDianDetailEntity _PosPanDianDetailEntity in PosPanDianDetailEntityLst) 
                            {
                                // The string key is converted back to an integer for MainID on
                                // every detail row.
                                _PosPanDianDetailEntity.MainID = ConvertUtil.ToInt32(servicePrimaryKey);
                                PosPanDianDetailManager.Add(_PosPanDianDetailEntity);
                            }

                            // Committed only after every detail row has been inserted.
                            dbHelperBusiness.CommitTransaction();

                            // OKAdd is reported on both the insert path and the update path.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = PosPanDianMainManager.GetStateMessage(statusCode);
                        }

                        catch (Exception ex)
                        {
                            // Rolls back the main row, the detail delete and the detail inserts
                            // together. The exception is rethrown without an exception-log record.
                            dbHelperBusiness.RollbackTransaction();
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
                    // Only rethrows. No exception record is written by this method.
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Returns the new key after an insert, or the incoming Id as text after an update.
            return servicePrimaryKey;

        }

        /// <summary>
        /// Runs the same steps as 盘点保存: choose insert or update from the Id, replace the detail
        /// rows of an existing Id, insert the supplied details with MainID set, and commit once. A
        /// change made to one of these two methods does not carry over to the other.
        /// </summary>
        public string Add(BaseUserInfo userInfo, PosPanDianMainEntity PosPanDianMainEntity, List<PosPanDianDetailEntity> PosPanDianDetailEntityLst,
            out string statusCode, out string statusMessage)
        {
            // The main key as text: generated on insert, or taken from the incoming Id on update.
            string servicePrimaryKey = "";
            statusCode = string.Empty;

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            // The transaction spans the main write, the detail delete and the
                            // detail inserts.
                            dbHelperBusiness.BeginTransaction();

                            PosPanDianMainManager PosPanDianMainManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);
                            // An Id of null or 0 is treated as a new main row, and null lets Add
                            // generate the key.
                            if (PosPanDianMainEntity.Id == null || PosPanDianMainEntity.Id == 0)
                            {
                                //产生新的SEQ_ID
                                PosPanDianMainEntity.Id = null;
                                servicePrimaryKey = PosPanDianMainManager.Add(PosPanDianMainEntity);
                            }
                            else
                            {
                                // Removes every detail row for this main Id before the supplied
                                // list is inserted again.
                                dbHelperBusiness.ExecuteNonQuery(" delete from PosPanDianDetail where  MainID  =" + PosPanDianMainEntity.Id);//删除子表单-主表ID
                                servicePrimaryKey = PosPanDianMainEntity.Id.ToString();
                                PosPanDianMainManager.Update(PosPanDianMainEntity);
                            }


                            // Built on the same helper, so the detail inserts are part of the
                            // transaction.
                            PosPanDianDetailManager PosPanDianDetailManager = new PosPanDianDetailManager(dbHelperBusiness, userInfo);
                            foreach (PosPanDianDetailEntity _PosPanDianDetailEntity in PosPanDianDetailEntityLst)
                            {
                                // Each detail row is attached to the main key resolved above.
                                _PosPanDianDetailEntity.MainID = ConvertUtil.ToInt32(servicePrimaryKey);
                                PosPanDianDetailManager.Add(_PosPanDianDetailEntity);
                            }

                            // Commits the main row and all details together.
                            dbHelperBusiness.CommitTransaction();

                            // OKAdd is reported even when an existing main row was updated.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = PosPanDianMainManager.GetStateMessage(statusCode);
                        }

                        catch (Exception ex)
                        {
                            // Rolls back everything from this call and rethrows without recording
                            // the exception.
                            dbHelperBusiness.RollbackTransaction();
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
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            return servicePrimaryKey;

        }

        /// <summary>
        /// Updates the main row and then each supplied ticketkindShopStockEntity through
        /// ticketkindShopStockManager in one business transaction, so a failure on any stock row
        /// also rolls back the main update. Nothing is returned: success shows only through
        /// statusCode OKUpdate and its message, and failure surfaces as the rethrown exception.
        /// </summary>
        public void Update(BaseUserInfo userInfo, PosPanDianMainEntity PosPanDianMainEntity,
             List<ticketkindShopStockEntity> ticketkindShopEntityLst,
            out string statusCode, out string statusMessage)
        {
            // statusMessage is set only on the success path.
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            // One transaction covers the main update and all stock updates.
                            dbHelperBusiness.BeginTransaction();

                            PosPanDianMainManager PosPanDianMainManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);
                            // The main row is written first.
                            PosPanDianMainManager.Update(PosPanDianMainEntity);

                            // Shares the business helper, so stock updates join the same
                            // transaction.
                            ticketkindShopStockManager ticketkindShopStockManager = new ticketkindShopStockManager(dbHelperBusiness, userInfo);
                            // A null list throws here after the main update, and the rollback
                            // undoes it. An empty list updates only the main row.
                            foreach (ticketkindShopStockEntity _ticketkindShopEntity in ticketkindShopEntityLst) 
                            {
                                ticketkindShopStockManager.Update(_ticketkindShopEntity);
                            }

                            // Commits only after every stock row has been updated.
                            dbHelperBusiness.CommitTransaction();

                            // The status code and message are set after the commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = PosPanDianMainManager.GetStateMessage(statusCode);
                        }

                        catch (Exception ex)
                        {
                            // Rolls back the main update and any stock updates, then rethrows.
                            dbHelperBusiness.RollbackTransaction();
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
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
        }

        /// <summary>
        /// Updates the main row, then executes each string in UpdateLst as a SQL statement on the
        /// business connection in list order. All of it runs in one transaction. A statement that
        /// throws rolls back the main update and every statement before it. Nothing is returned:
        /// success shows through statusCode OKUpdate and its message.
        /// </summary>
        public void 盘点审核(BaseUserInfo userInfo, PosPanDianMainEntity PosPanDianMainEntity,
             List<string> UpdateLst, out string statusCode, out string statusMessage)
        {
            // statusMessage is assigned only after a commit.
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);

                            // The main update and every statement in the list share this
                            // transaction.
                            dbHelperBusiness.BeginTransaction();

                            PosPanDianMainManager PosPanDianMainManager = new PosPanDianMainManager(dbHelperBusiness, userInfo);
                            // The main row is updated before any statement runs, so statements in
                            // the list see its new values inside the transaction.
                            PosPanDianMainManager.Update(PosPanDianMainEntity);

                            // Statements run exactly in list order, so a later one sees the
                            // effects of earlier ones. An empty list leaves only the main update.
                            // A null list throws and triggers the rollback.
                            foreach (string sql in UpdateLst) 
                            {
                               // Each string is executed as received on the business helper, with
                               // no parameters.
                               dbHelperBusiness.ExecuteNonQuery(sql);
                            }

                            // Commits the main update and all statements together.
                            dbHelperBusiness.CommitTransaction();

                            // The status code and message are set only after the commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = PosPanDianMainManager.GetStateMessage(statusCode);
                        }

                        catch (Exception ex)
                        {
                            // Undoes the main update and every statement already executed, then
                            // rethrows.
                            dbHelperBusiness.RollbackTransaction();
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
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
        }
        #endregion

        #endregion
    }
    #endregion
}
