/*
 * Serves the MobilePaySplitMain records as a WCF service. Each public method opens two
 * connections: a user-center connection, used for audit and exception logging, and a business
 * connection, used for the data itself. The business work goes through a
 * MobilePaySplitMainManager, or through DbLogic for paging. Most calls follow the same shape:
 * StartDebug, a plain-text LogUtil line, the two nested connections, the manager call, a
 * BaseLogManager entry, then EndDebug. SetProperty04 and 05, the batch methods and BuildFenZhan
 * wrap their business work in a transaction; the other writes run without one. Because the class
 * carries ServiceBehavior with IncludeExceptionDetailInFaults, exceptions that propagate out of a
 * method reach WCF clients with their details.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using DotNet.Utilities;
    using System.ServiceModel;
    
    /// <summary>
    /// MobilePaySplitMain
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class MobilePaySplitMainService : System.MarshalByRefObject, IMobilePaySplitMainService, IMobilePaySplitMainServiceAuto
    {
        /// <summary>
        /// 服务名
        /// </summary>
        String serviceName = "MobilePaySplitMain";

        /// <summary>
        /// 系统数据库连接
        /// </summary>
        private readonly String UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly String BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 获取用于列表重用的数据表
        /// </summary>
        /// <param name="userInfo">操作员</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that must be handed back to EndDebug at the end.
            // EndDebug is reached only when no exception escapes, so calls that throw skip it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This plain-text log line is written before any connection opens. string.Join throws
            // ArgumentNullException on a null values array, so such a call fails here without
            // touching either database.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Placeholder that already carries the entity's table name; it is replaced by whatever
            // the manager returns.
            DataTable dtResult = new DataTable(MobilePaySplitMainEntity.TableName);
            // The outer helper talks to the user-center database and serves only the audit entry
            // and exception logging. The using disposes it even when a catch below rethrows.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // If this Open fails, neither the audit entry nor the business query happens,
                    // and the outer catch handles the exception.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is recorded before the query runs, so a read is logged even
                    // if the query then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // A second, independent connection, to the business database. It is closed in
                    // its own finally before the user-center one, so the two close in reverse
                    // order of opening.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager mobilePaySplitMainManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // Returns the rows whose fieldName column holds one of values, always
                            // sorted by the entity's sort-code column; this overload gives the
                            // caller no say over the order. Example: fieldName Code with values
                            // {A1, B2} yields the rows carrying those two codes.
                            dtResult = mobilePaySplitMainManager.GetDataTable(fieldName,values, MobilePaySplitMainEntity.FieldSortCode);
                            // Resets the name so the returned table always carries the entity's
                            // table name, whatever name the manager gave it.
                            dtResult.TableName = MobilePaySplitMainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The error is written through the user-center connection and then
                            // rethrown. The same exception then reaches the outer catch and is
                            // recorded there as well.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection whether the
                            // query returned or threw.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center connection or writing the
                    // audit entry, as well as exceptions rethrown by the inner block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // Only a successful call gets here, so the returned table is always the manager's
            // result with its name reset.
            return dtResult;
        }
        /// <summary>
        /// 获取用于列表重用的数据表
        /// </summary>
        /// <param name="userInfo">操作员</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort=null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null selectField, whereSql or sort concatenates as empty text, so this log line
            // does not fail on them.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // An empty or null sort falls back to the sort-code column. For example, sort = ""
            // becomes MobilePaySplitMainEntity.FieldSortCode before the query runs.
            if (string.IsNullOrEmpty(sort))
            {
                sort = MobilePaySplitMainEntity.FieldSortCode;
            }
            DataTable dtResult = new DataTable(MobilePaySplitMainEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The label 获取数据表02 tells this overload apart from the other two GetDataTable
                    // overloads in the audit log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager mobilePaySplitMainManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // selectField and whereSql go to the manager unchanged, nulls
                            // included; only sort has been normalised above.
                            dtResult = mobilePaySplitMainManager.GetDataTable(selectField, whereSql, sort);
                            // Same renaming as in the first overload, so every GetDataTable result
                            // has one consistent table name.
                            dtResult.TableName = MobilePaySplitMainEntity.TableName;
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
            return dtResult;
        }
        /// <summary>
        /// 获取用于列表重用的数据表
        /// </summary>
        /// <param name="userInfo">操作员</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition pairs as text for the log,
            // instead of raw SQL as in the whereSql overload.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same sort default as the whereSql overload: a null or empty sort becomes the
            // sort-code column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = MobilePaySplitMainEntity.FieldSortCode;
            }
            DataTable dtResult = new DataTable(MobilePaySplitMainEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager mobilePaySplitMainManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // The conditions travel as key-value pairs rather than SQL text. The
                            // manager takes the select list first, then the pairs, then the sort.
                            dtResult = mobilePaySplitMainManager.GetDataTable(selectField, parameters, sort);
                            dtResult.TableName = MobilePaySplitMainEntity.TableName;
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
            return dtResult;
        }

        /// <summary>
        /// 获取用于分页的数据表
        /// </summary>
        /// <param name="userInfo">操作员</param>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, Int32 pageIndex, Int32 pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // sort is logged and passed on exactly as given; unlike GetDataTable, this method has
            // no fallback to the sort-code column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dtResult = new DataTable(MobilePaySplitMainEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before paging runs, like the other reads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // Paging goes through DbLogic directly rather than through the
                            // manager, with the table name and its Id column passed explicitly.
                            // recordCount is assigned only by this call; when it throws, the
                            // method never returns, so the caller gets no count.
                            dtResult = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, MobilePaySplitMainEntity.TableName, MobilePaySplitMainEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed like the GetDataTable results, so list and page tables look
                            // the same to callers.
                            dtResult.TableName = MobilePaySplitMainEntity.TableName;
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
            return dtResult;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="id">实体 Id</param>
        public MobilePaySplitMainEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null unless the manager returns an entity; whatever GetEntity yields for an
            // unknown id, null included, is returned as-is.
            MobilePaySplitMainEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The read is audited before the lookup, so a failing lookup still leaves its
                    // audit entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager mobilePaySplitMainManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // Looks the row up by its primary key Id.
                            entity = mobilePaySplitMainManager.GetEntity(id);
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

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="code">实体Code</param>
        public MobilePaySplitMainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // As in GetEntity, the result is passed back untouched, including a null from the
            // manager.
            MobilePaySplitMainEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager mobilePaySplitMainManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // Looks the row up by the Code column instead of Id; which row comes
                            // back when several share a code is left to the manager.
                            entity = mobilePaySplitMainManager.GetEntityByCode(code);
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
        /// <summary>
        /// 根据编号获取 Id
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="code">实体编号</param>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value. The compiler accepts the final return because every path
            // either assigns it in the inner try or throws.
            String resutlt;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // Reads the Id column of the row whose Code equals code, through the
                            // manager's single-condition GetProperty. GetNameByCode and
                            // GetNameById make the same call with a different target column or
                            // key.
                            resutlt = tableManager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitMainEntity.FieldCode, code), MobilePaySplitMainEntity.FieldId);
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
            return resutlt;
        }
        /// <summary>
        /// 根据编号获取 Name
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="code">实体编号</param>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only by the manager call below; any exception skips the return entirely.
            String resutlt;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // Same lookup as GetIdByCode, but the target column is FieldName.
                            resutlt = tableManager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitMainEntity.FieldCode, code), MobilePaySplitMainEntity.FieldName);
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
            return resutlt;
        }
        /// <summary>
        /// 根据Id获取 Name
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="Id">实体 Id</param>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // As in the other lookups, the value comes only from the manager call below.
            String resutlt;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // The condition column changes to Id while the target stays FieldName;
                            // the parameter named Id is used as the key value.
                            resutlt = tableManager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitMainEntity.FieldId, Id), MobilePaySplitMainEntity.FieldName);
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
            return resutlt;
        }

        /// <summary>
        /// 获取指定列的值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="targetField">列名</param>
        /// <param name="id">实体 Id</param>
        public String GetProperty(BaseUserInfo userInfo, String id, String targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both id and targetField are logged as given; neither is checked before reaching the
            // manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            String resutlt;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // Any column can be requested through targetField, and the row is
                            // chosen by Id. Example: id "7" with targetField FieldName gives the
                            // same value as GetNameById for "7".
                            resutlt = tableManager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitMainEntity.FieldId, id), targetField);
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
            return resutlt;
        }

        /// <summary>
        /// 获取指定列的值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">列名</param>
        public String GetProperty(BaseUserInfo userInfo, KeyValuePair<String, object> parameter, String targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the value is null, so
            // a null condition value fails in this log line before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            String resutlt;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // The single key-value pair is forwarded untouched, so the condition
                            // may use any column, not only Id or Code.
                            resutlt = tableManager.GetProperty(parameter, targetField);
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
            return resutlt;
        }

        /// <summary>
        /// 获取指定列的值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="targetField">列名</param>
        /// <param name="parameters">条件</param>
        public String GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, String targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A list of pairs is logged as one string through ConvertUtil.ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            String resutlt;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // All pairs go to the manager together and a single string comes back;
                            // GetProperties with a where list is the variant that returns every
                            // match.
                            resutlt = tableManager.GetProperty(parameters, targetField);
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
            return resutlt;
        }

        /// <summary>
        /// 设置指定列的值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="id">实体 Id</param>
        /// <param name="parameters">列-值,列-值……</param>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log records the Id and every column-value pair to be written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Holds the manager's return value; it stays 0 when that call returns 0.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // In the write methods, the audit entry comes after the change rather than
                    // before, so a failed update leaves no audit entry.
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // The change description is taken before SetProperty writes, so
                            // anything it reads from the table reflects the row as it was before
                            // this call.
                            string operationLog = tableManager.GetUpdateLog(id, parameters);
                            // No transaction is opened; this single SetProperty call is the only
                            // business write.
                            result = tableManager.SetProperty(id, parameters);
                            // The audit text combines the Id with the change description captured
                            // before the write.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + operationLog);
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
        /// 设置指定列的值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">更新列-值</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString has overloads for a single pair and for a list, and
            // both are used in this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // The condition is first resolved to one Id through GetProperty, and
                            // every later step works on that Id. Only the row whose Id comes back
                            // is updated, even if the condition matches more rows; SetProperty03,
                            // by contrast, collects every matching Id.
                            string id = tableManager.GetProperty(whereParameter, MobilePaySplitMainEntity.FieldId);
                            // The description is built for the resolved Id before the write, as in
                            // SetProperty01.
                            string operationLog = tableManager.GetUpdateLog(id, parameters);
                            result = tableManager.SetProperty(id, parameters);
                            // The audit entry records the resolved Id, not the original condition.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + operationLog);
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
        /// 设置指定列的值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">更新列-值</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the where pairs and the update pairs are logged before anything runs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // Every Id that matches the where pairs is fetched first. Each row is
                            // then updated on its own, so each gets its own change description and
                            // audit entry.
                            string[] ids = tableManager.GetProperties(whereParameters, MobilePaySplitMainEntity.FieldId);
                            // No transaction wraps this loop, so rows updated before a failing one
                            // keep their new values.
                            foreach (string id in ids)
                            {
                                string operationLog = tableManager.GetUpdateLog(id, parameters);
                                // Adds each row's return value. Example: three matching Ids, each
                                // returning 1, give result 3; an empty Id array leaves result at
                                // 0.
                                result += tableManager.SetProperty(id, parameters);
                                // One audit entry per updated Id, written right after that row's
                                // update.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + operationLog);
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
        /// 设置指定列的值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="name">列名</param>
        /// <param name="values">条件范围列表</param>
        /// <param name="parameter">更新值</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over object[] calls ToString on each element and treats null elements as
            // empty text; a null values array throws here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // Unlike SetProperty01 to 03, the lookup and all updates run inside
                            // one business transaction. Either every matched row changes, or after
                            // a failure the rollback undoes them all.
                            businessDbHelper.BeginTransaction();
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // Rows are chosen by name IN values, and only their Id column is read.
                            string[] ids = tableManager.GetProperties(name, values, MobilePaySplitMainEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The single-pair overloads of GetUpdateLog and SetProperty apply
                                // one column change per row.
                                string operationLog = tableManager.GetUpdateLog(id, parameter);
                                result += tableManager.SetProperty(id, parameter);
                                // Audit entries go through the user-center connection, which has
                                // no transaction open, so they are not part of the business
                                // transaction that a rollback undoes.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + operationLog);
                            }
                            // Commits only after every row has been updated and logged.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls the business changes back before the exception is logged and
                            // rethrown.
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
        /// 设置指定列的值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="name">列名</param>
        /// <param name="values">条件范围列表</param>
        /// <param name="parameters">更新值</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Same logging as SetProperty04, except the update side is a list of pairs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // As in SetProperty04, the Id lookup and every update share one
                            // transaction.
                            businessDbHelper.BeginTransaction();
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // Starts null and is set by exactly one of the two branches below.
                            String[] ids = null;
                            // When name is "id" in any letter case, values are taken as Ids
                            // directly and the lookup query is skipped; otherwise the Ids come
                            // from a name IN values lookup. Example: name "ID" with values {5,
                            // null} gives ids {"5", null}, while name "Code" with values {"A"}
                            // queries the Ids of rows coded A.
                            if (name.ToLower() != "id")
                                ids = tableManager.GetProperties(name, values, MobilePaySplitMainEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // Each Id receives the full list of column changes. In the direct-Id
                            // branch, a value that matches no row still reaches SetProperty, and
                            // whatever that call returns for it is added to result.
                            foreach (string id in ids)
                            {
                                string operationLog = tableManager.GetUpdateLog(id, parameters);
                                result += tableManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + operationLog);
                            }
                            // Commits the whole batch at once, after the last audit entry has been
                            // written.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every row changed in this call before the exception
                            // propagates.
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
        /// 设置指定记录列的值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="ids">Id数组</param>
        /// <param name="updateField">更新的列名</param>
        /// <param name="updateValues">更新的列值数组</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The two arrays pair up by position: ids[k] receives updateValues[k] in column
            // updateField.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Unlike the other batch writes, a start entry is written before any change,
                    // and one entry per row follows later.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // The length check runs before the transaction begins, so a mismatch
                            // stops the call before any row is written. Example: three ids with
                            // two values throws here.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                // The exception is logged here, then passes through both catch
                                // blocks on its way out.
                                BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                                throw exception;
                            }
                            businessDbHelper.BeginTransaction();
                            // Index into updateValues, kept in step with the foreach over ids.
                            Int32 i = 0;
                            foreach (string id in ids)
                            {
                                // Each id is paired with the value at the same position, for both
                                // the description and the write.
                                string operationLog = tableManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += tableManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + operationLog);
                                i++;
                            }
                            // Commits after every pair has been written and audited.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the updates already made in this loop.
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
        /// 设置指定记录列的值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新的列名</param>
        /// <param name="updateValues">更新的列值数组</param>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            //注意：你的代码编写在下面的标签中，如果编辑器被重新生成，标签以外的代码将丢失
            #region 开发者代码区域
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the codes and the values side by side; a null codes or updateValues array
            // throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // No length check comes before this loop. If updateValues is shorter
                            // than codes, the indexer throws IndexOutOfRangeException inside the
                            // try, and the catch rolls back the rows already updated.
                            businessDbHelper.BeginTransaction();
                            // Position in updateValues, advanced once per code.
                            Int32 i = 0;
                            foreach (string code in codes)
                            {
                                // Rows are matched by code through the manager's condition-pair
                                // overload of SetProperty, with no Id lookup and no change
                                // description taken beforehand. Each call's return value is added
                                // to result.
                                result += tableManager.SetProperty(new KeyValuePair<string, object>(MobilePaySplitMainEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text records the code, column and new value rather
                                // than a description from GetUpdateLog.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // Commits after the last code has been processed.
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
            #endregion
        }

        /// <summary>
        /// 获取指定列的值列表
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">列中的值</param>
        /// <param name="targetField">需要的结果列</param>
        public String[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array throws in string.Join before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组："+targetField);
            String[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // Returns the targetField values of every row whose fieldName is in
                            // values; BatchSetDeleteByCodes uses the same manager call to turn
                            // codes into Ids. Example: fieldName Code, values {A, B}, targetField
                            // Id yields the Ids of the rows coded A or B.
                            result = tableManager.GetProperties(fieldName, values, targetField);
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
        /// 获取指定列的值列表
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="targetField">列名</param>
        /// <param name="whereParameters">条件</param>
        public String[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, String targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The where pairs are logged as one string, as in GetProperty03.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            String[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // The list counterpart of GetProperty03: every row that satisfies the
                            // pairs contributes a value. SetProperty03 uses this call with FieldId
                            // to collect the rows it updates.
                            result = tableManager.GetProperties(whereParameters, targetField);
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
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="entity">实体</param>
        public String Add(BaseUserInfo userInfo, MobilePaySplitMainEntity entity, out String statusCode, out String statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            // Stays empty unless AddEntity returns. On failure the exception propagates, so a
            // caller never receives this empty value from a failed call.
            String result = string.Empty;
            // statusMessage is an out parameter set only inside the try; the compiler accepts this
            // because every other path ends in a rethrow.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // AddEntity returns the new row's Id, which becomes both the method's
                            // result and part of the audit text. No transaction is opened for this
                            // single insert.
                            result = tableManager.AddEntity(entity);
                            // The status is OKAdd whenever AddEntity returns without throwing;
                            // GetStateMessage turns that code into the message text.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tableManager.GetStateMessage(statusCode);
                            // Audited only after the insert succeeded, together with the new Id.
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

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="entity">实体</param>
        public int Update(BaseUserInfo userInfo, MobilePaySplitMainEntity entity, out String statusCode, out String statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Initialised so the variable holds a value before GetUpdateLog runs.
            String operationLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // The change description is built before the write, so anything it
                            // reads from the table still shows the old row.
                            operationLog = tableManager.GetUpdateLog(entity);
                            // The result is what UpdateEntity returns, passed back unchanged.
                            result = tableManager.UpdateEntity(entity);
                            // OKUpdate is reported whenever UpdateEntity returns, whatever count
                            // it gave.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tableManager.GetStateMessage(statusCode);
                            // The audit text joins the entity's Id with the description built
                            // before the update.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + operationLog);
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
        /// 根据指定键删除记录
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="id">实体 Id</param>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry with the Id is written before the deletion runs, so it
                    // exists even when SetDeleted then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // Passes false as the manager's second SetDeleted argument;
                            // SetDeleted03 and both batch deletes pass the same value.
                            result = tableManager.SetDeleted(id, false);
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
        /// 根据指定键删除记录
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="parameter">条件</param>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in GetProperty02, a null parameter.Value throws NullReferenceException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The condition text is built twice: once for the plain log and once for the
                    // audit entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // The pair overload of the manager's SetDeleted takes no second
                            // argument.
                            result = tableManager.SetDeleted(parameter);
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
        /// 根据指定键删除记录
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="parameters">条件</param>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Like the other SetDeleted overloads, this audits before it deletes.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // All pairs go to the manager together, with the same false flag as
                            // SetDeleted01. No transaction is opened, so the manager's single call
                            // is the whole unit of work.
                            result = tableManager.SetDeleted(parameters, false);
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
        /// 根据指定编号删除记录
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="code">编号</param>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the code is logged; no Id is resolved at any point in this method.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))

            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // Delegates to the pair overload with the Code column, the same path
                            // SetDeleted02 takes for any column.
                            result = tableManager.SetDeleted(new KeyValuePair<string, object>(MobilePaySplitMainEntity.FieldCode, code));
                            // The audit entry follows the deletion, so it is written only when
                            // SetDeleted succeeded, unlike SetDeleted01 to 03, which log first.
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

        /// <summary>
        /// 批量插入实体
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="entities">实体</param>
        public String BatchAdd(BaseUserInfo userInfo, MobilePaySplitMainEntity[] entities, out String statusCode, out String statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            // Holds only the Id of the most recently added entity, since each loop pass overwrites
            // it. With entities {a, b, c} the method returns c's Id; with an empty array it
            // returns string.Empty and still reports OKAdd.
            String result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // All inserts share one transaction, so a failure on any entity rolls
                            // back the ones already inserted.
                            businessDbHelper.BeginTransaction();
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // A null entities array throws when the loop starts, which is inside
                            // the try, so the transaction is rolled back.
                            foreach (MobilePaySplitMainEntity entity in entities)
                            {
                                result = tableManager.AddEntity(entity);
                                // One audit entry per entity, carrying its new Id.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set before the commit. If the commit itself throws,
                            // the exception propagates and the status never reaches the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tableManager.GetStateMessage(statusCode);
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
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="entities">实体</param>
        public Int32 BatchUpdate(BaseUserInfo userInfo, MobilePaySplitMainEntity[] entities, out String statusCode, out String statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            // Sum of the UpdateEntity results over all entities; an empty array gives 0.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // Every update in the array shares this transaction.
                            businessDbHelper.BeginTransaction();
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            foreach (MobilePaySplitMainEntity entity in entities)
                            {
                                //日志
                                string operationLog = tableManager.GetUpdateLog(entity);
                                // Adds each call's return value. Example: two entities whose
                                // UpdateEntity calls return 1 and 0 give result 1.
                                result += tableManager.UpdateEntity(entity);
                                // One audit entry per entity, pairing its Id with the description
                                // taken before its update.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + operationLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tableManager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every entity updated so far in this call.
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
        /// 批量删除记录
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="ids">选取的ID</param>
        public Int32 BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // One audit entry lists all ids before anything is deleted; string.Join throws
                    // on a null ids array before the business connection opens.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            // The whole Id array goes to the manager in one call with the false
                            // flag, and the transaction wraps just that call.
                            result = tableManager.SetDeleted(ids, false);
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
        /// 批量删除记录
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="codes">Code数组</param>
        public Int32 BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the connection blocks and filled by the code lookup below.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            MobilePaySplitMainManager tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // Codes are translated to Ids before the transaction begins, so the
                            // lookup itself is not part of it.
                            ids = tableManager.GetProperties(MobilePaySplitMainEntity.FieldCode, codes, MobilePaySplitMainEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // Deletes by the resolved Ids in one call, with the same false flag as
                            // BatchSetDelete.
                            result = tableManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // Written after the commit; the entry lists the resolved Ids rather
                            // than the codes, and it is skipped when anything before it throws.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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
        /// 子分站保存流水明细到主表和从表
        /// </summary>
        /// <param name="userInfo">操作员</param>
        public void BuildFenZhan(BaseUserInfo userInfo, MobilePaySplitMainEntity MobilePaySplitMainEntity,List<MobilePaySplitDetailEntity> MobilePaySplitDetailEntityLst, out string statusCode, out string statusMessage)
        {
            //注意：你的代码编写在下面的标签中，如果编辑器被重新生成，标签以外的代码将丢失
            #region 开发者代码区域
            statusMessage = "";
            // Both status outputs start empty. This method skips the StartDebug, LogUtil and audit
            // logging that the other methods use.
            statusCode = "";
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // The main row and the detail rows are written in one transaction, so
                            // a failure on any detail undoes the main row as well.
                            businessDbHelper.BeginTransaction();
                            var tableManager = new MobilePaySplitMainManager(businessDbHelper, userInfo);
                            // Uses the manager's Add rather than AddEntity; whatever that call
                            // returns is not kept.
                            tableManager.Add(MobilePaySplitMainEntity);

                            // The detail manager shares the same business connection, and so the
                            // same transaction.
                            var tableDetailManager = new MobilePaySplitDetailManager(businessDbHelper, userInfo);
                            // Each detail entity is inserted in list order. An empty list inserts
                            // only the main row; a null list throws inside the try, which rolls
                            // everything back.
                            foreach (var item in MobilePaySplitDetailEntityLst)
                                tableDetailManager.Add(item);

                            businessDbHelper.CommitTransaction();
                            // OKAdd is set only after the commit succeeds.
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception ex)
                        {
                            // Error is assigned before the rethrow.
                            statusCode = StatusCode.Error.ToString();
                            // Rolls back only when a transaction is actually open, which covers a
                            // failure in Open or BeginTransaction before one exists.
                            if (businessDbHelper.InTransaction)
                                businessDbHelper.RollbackTransaction();

                            // Neither this catch nor the outer one writes through
                            // BaseExceptionManager, unlike the rest of the service.
                            throw ex; ;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Passes failures from the user-center Open, and those rethrown by the inner
                    // block, straight to the caller.
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }


            }

            #endregion
        }
    }
}
