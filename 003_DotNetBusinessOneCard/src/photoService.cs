/*
 * Serves the photo table over WCF: listing, paging, single-entity reads, column lookups, column
 * updates, deleted-state marking and batch adds, updates and deletes. Every public method follows
 * the same shape: it first opens a helper on the user-center database, then opens a nested helper
 * on the business database inside it. A photoManager on the business connection does the work,
 * except for paging, which calls DbLogic directly. The user-center helper is used only for
 * BaseLogManager access or change entries and for BaseExceptionManager records, so logging and
 * data changes run on two separate connections. Several multi-row writes wrap only the business
 * connection in a transaction, so their log entries stay outside it. Every method brackets its
 * work with StartDebug/EndDebug timing and a LogUtil text line built from the caller's RealName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;
using Newtonsoft.Json;






namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Holds no per-call state beyond the service label and the two connection strings, so each
    /// call builds its own helpers and manager and releases them before returning.
    /// IncludeExceptionDetailInFaults makes WCF include exception details in faults sent to
    /// clients. Deriving from MarshalByRefObject lets remoting hand out references to one instance
    /// instead of copies.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class photoService : MarshalByRefObject, IphotoService,IphotoServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every BaseLogManager entry; most of the LogUtil text
        /// lines include it too.
        /// </summary>
        private string serviceName = "photo";
        /// <summary>
        /// Connection string for the user-center database, read from BaseSystemInfo once when the
        /// instance is built; in the methods below it is opened only for access logs, change logs
        /// and exception records.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database, where photoManager and DbLogic run every
        /// read and write.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #region IphotoService 成员
		#region 获取表

        /// <summary>
        /// Returns photo rows whose fieldName column equals any of values, ordered by
        /// photoEntity.FieldSortCode; unlike the other GetDataTable overloads there is no sort
        /// argument, so the order is fixed.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The value returned here is handed back to EndDebug at the end; because EndDebug runs
            // only after both using blocks finish normally, a call that throws never records an
            // end time.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The values are joined only for the text log: fieldName "Code" with values
            // {"A1","B2"} logs "Code in (A1,B2)". A null values array makes string.Join throw
            // here, and a null userInfo throws on RealName, both before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // Initial value only; it is replaced by the manager's table on success, and every
            // failure path rethrows, so this empty table is never what a caller receives.
            DataTable dataTable = new DataTable(photoEntity.TableName);


            // The user-center helper wraps the business helper so that exceptions raised by the
            // business work can be recorded through a connection that is already open.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry is written before the business query runs, so a query that
                    // later fails still leaves this entry behind.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The business helper lives inside the user-center block, so its connection is
                    // closed in its own finally before the outer finally closes the log
                    // connection.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            dataTable = manager.GetDataTable(fieldName, values, photoEntity.FieldSortCode);
                            // A DataTable without a TableName cannot be serialized, so the photo
                            // table name is forced onto whatever table the manager returned before
                            // it crosses the service boundary.
                            dataTable.TableName = photoEntity.TableName;  
                        }
                        catch (Exception ex)
                        {
                            // The exception is recorded on the user-center connection and
                            // rethrown; the outer catch below receives it and records it a second
                            // time before it reaches WCF.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;      
                        }
                        finally
                        {
                            // Runs on success and on failure, so the business connection is
                            // released even when the query throws.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Handles failures from opening the user-center connection or writing the
                    // access entry, as well as anything rethrown from the business block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Always closes the user-center connection, whichever stage failed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
       
        /// <summary>
        /// Free-form read: selectField names the columns, whereSql is passed through as the filter
        /// text, and sort as the order; all three may be left null.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code field, so a caller that gives no
            // order still gets rows ordered by photoEntity.FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = photoEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(photoEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            // selectField and whereSql reach the manager exactly as the caller
                            // sent them, including null.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = photoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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

        /// <summary>
        /// Same as the whereSql overload, but the filter arrives as column/value pairs;
        /// ConvertUtil.ParametersToString renders those pairs for the text log.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // The same fallback as the whereSql overload: a null or empty sort becomes the
            // sort-code field.
            if (string.IsNullOrEmpty(sort))
            {
                sort = photoEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(photoEntity.TableName);


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            // The manager takes selectField first, then the pairs, then the sort,
                            // which is a different order from this method's own parameters; keep
                            // that order when editing the call.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = photoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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

        /// <summary>
        /// Returns one page of rows and reports the total matching count through recordCount;
        /// unlike the other reads it calls DbLogic directly with the table name and Id field rather
        /// than going through photoManager.
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount,
            string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log records the page index but not the page size.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT："
                + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dataTable = new DataTable(photoEntity.TableName);


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // DbLogic receives photoEntity.FieldId together with the sort, the
                            // page index and size, the optional column list, the filter and the
                            // group clause. recordCount is assigned only by this call; since every
                            // failure path rethrows, the compiler's out-parameter rule is met and
                            // callers only see it after it is set.
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, photoEntity.TableName, photoEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = photoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;    
                        }
                        finally
                        {
                            dbHelper.Close();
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

        #region 获取实体

        /// <summary>
        /// Loads one photo entity by its Id; returnEntity starts as null and ends up as whatever
        /// manager.GetEntity returns for that id.
        /// </summary>
        public photoEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            photoEntity returnEntity = null;


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            // The manager is built on the business helper and the caller's
                            // userInfo, and the entity it returns is passed through unchanged.
                            returnEntity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;           
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return returnEntity;
        }

        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code">编号值</param>
        /// <returns></returns>
        public photoEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, but the row is matched on the Code column instead of Id;
            // which entity comes back when several rows share a code is decided by
            // manager.GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            photoEntity returnEntity = null;


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Access is logged before the lookup, as in the other reads.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            returnEntity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return returnEntity;
        }        
        
        #endregion

        #region 根据编号获取Id

        /// <summary>
        /// 根据编号获取Id
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Declared without a value: the compiler accepts this because every path that reaches
            // the return goes through the assignment in the inner try, and every catch rethrows.
            string result;


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {                 
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            // Reads the Id column of the row whose Code column equals code through
                            // the single-condition GetProperty. GetNameByCode and GetNameById use
                            // the same call shape with a different condition column or target
                            // column.
                            result = manager.GetProperty(new KeyValuePair<string, object>(photoEntity.FieldCode, code), photoEntity.FieldId);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }
        #endregion

        #region 根据编号获取Name

        /// <summary>
        /// Returns the Name column of the row matched on Code; this is GetIdByCode with FieldName
        /// as the target instead of FieldId.
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string result;


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {                 
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            // The condition is the Code column and the target is FieldName; if no
                            // row matches, the result is whatever the manager returns for no
                            // match.
                            result = manager.GetProperty(new KeyValuePair<string, object>(photoEntity.FieldCode, code), photoEntity.FieldName);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        #endregion

        #region 根据Id获取Name

        /// <summary>
        /// Returns the Name column of the row with the given Id; the condition column is FieldId
        /// and the target is FieldName.
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string result;


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            // Same manager call as GetNameByCode, with FieldId as the condition
                            // instead of FieldCode.
                            result = manager.GetProperty(new KeyValuePair<string, object>(photoEntity.FieldId, Id), photoEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        #endregion

		#region 取属性        

        /// <summary>
        /// Reads any one column, named by targetField, from the row with the given id. GetNameById
        /// is this call with targetField fixed to FieldName.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string result;


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            // targetField is passed through as given, so the caller chooses which
                            // column comes back; the condition is always the Id column.
                            result = manager.GetProperty(new KeyValuePair<string, object>(photoEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// Reads targetField from the row matching one column/value condition chosen by the caller.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated while building the log text, so a null Value
            // throws NullReferenceException here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string result;


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            // The caller's condition pair goes to the manager unchanged, so any
                            // column can serve as the match.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// The condition is a list of column/value pairs that the manager applies together; when
        /// several rows match, photoManager decides which value is returned.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil renders the pairs for the log text, so the log shows every condition the
            // manager receives.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件："
                + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string result;


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }        

		#endregion

		#region 设置对象属性列
        
       
        /// <summary>
        /// Writes the given column/value pairs to the row with this id and returns the affected
        /// count from the manager. No transaction is begun here: building the change description
        /// and the write are two separate steps on the business connection.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the reads, nothing is logged up front; the only entry comes after the
                    // write succeeds, so a failed update leaves an exception record but no change
                    // entry.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            //取修改的操作日志
                            string sqlUpdateLog = manager.GetUpdateLog(id, parameters);
                            //修改数据
                            result = manager.SetProperty(id, parameters);
                            // Written after the update and tagged with the id; it embeds the
                            // description built before the write, so it can reflect the row as it
                            // stood beforehand. If the write throws, this line does not run.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + sqlUpdateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }
        
        /// <summary>
        /// Resolves the single condition to one Id first, then updates by that Id, so the write is
        /// keyed on the Id value read back rather than on the caller's original condition.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter
            , List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（"
                + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;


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
                            // Uses one manager instance for the Id lookup, the description and the
                            // update, all on the same open business connection.
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            //先取出Id
                            string id = manager.GetProperty(whereParameter, photoEntity.FieldId);
                            //再取修改的操作日志
                            string sqlUpdateLog = manager.GetUpdateLog(id, parameters);
                            //修改数据
                            result = manager.SetProperty((object)id, parameters);
                            // The (object) cast above makes the compiler pick a manager
                            // SetProperty overload whose key parameter is object; the log entry
                            // records the resolved Id rather than the caller's condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + sqlUpdateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result; 
        }

        /// <summary>
        /// Updates every row matching the condition list one Id at a time and returns the summed
        /// affected counts. For example, if the condition matches Ids 7 and 9 and each update
        /// touches one row, result goes 0, then 1, then 2. No transaction is begun here, unlike
        /// SetProperty04 and 05.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters
            , List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（："
                + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;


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
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            //取出将要更新的所有记录的Id
                            string[] ids =  manager.GetProperties(whereParameters, photoEntity.FieldId);
                            // Each Id gets its own change description, update and log entry, in
                            // that order, so the log holds one entry per Id processed.
                            foreach (var id in ids)
                            {
                                //取修改的操作日志
                                string sqlUpdateLog = manager.GetUpdateLog(id, parameters);
                                //修改数据
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + sqlUpdateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }
    
        /// <summary>
        /// Sets one column/value pair on every row whose column `name` matches any of values,
        /// inside one business-database transaction, and returns the summed affected counts.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values
            , KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is an object array, so string.Join renders each element through ToString for
            // the log text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" 
                + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;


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
                            // The transaction starts before the Id lookup, so the lookup and every
                            // update run inside it. The user-center log entries written in the
                            // loop are on the other connection and are not part of it.
                            dbHelper.BeginTransaction();
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            //取出将要更新的所有记录的Id
                            string[] ids = manager.GetProperties(name, values, photoEntity.FieldId);
                            foreach (var id in ids)
                            {
                                //取修改的操作日志
                                string sqlUpdateLog = manager.GetUpdateLog(id, parameter);
                                //修改数据
                                result += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + sqlUpdateLog);
                            }
                            // Commits only after every Id has been updated and logged, so a
                            // non-exceptional return means the whole set of updates was committed
                            // together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update already made in the loop; log entries already
                            // written for those rows stay in the user-center database.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// Same as SetProperty04 but with several column/value pairs, plus a shortcut when the
        /// match column is the Id itself.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values
            , List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" 
                + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;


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
                            // The transaction begins before the manager is created; everything
                            // from the Id lookup through the last update runs inside it.
                            dbHelper.BeginTransaction();
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            //取出将要更新的所有记录的Id
                            string[] ids = null;
                            // name is lowercased before the comparison, so "Id", "ID" and "id" all
                            // skip the lookup and treat values as Ids directly: name "ID" with
                            // values {5, "a7"} gives ids {"5", "a7"} without a query. A null name
                            // throws NullReferenceException here.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, photoEntity.FieldId);
                            else
                                ids =Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Duplicate entries in values give duplicate Ids on the direct path,
                            // so the same row is updated, logged and counted once for each copy.
                            foreach (var id in ids)
                            {
                                //取修改的操作日志
                                string sqlUpdateLog = manager.GetUpdateLog(id, parameters);
                                //修改数据
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + sqlUpdateLog);
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }        

        /// <summary>
        /// Pairs ids with updateValues by position and sets updateField on each row to its own
        /// value. For example, ids {"a","b"} with updateValues {"1","2"} set a's column to "1" and
        /// b's to "2", and result adds up the two affected counts.
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log text, so a null ids or updateValues throws here,
            // before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in ("
                + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A start entry is logged up front, and each row gets its own entry later in
                    // the loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            // The lengths are compared before the transaction begins; mismatched
                            // arrays would pair ids with the wrong values or run past the end of
                            // updateValues. The exception is recorded here and then thrown into
                            // the catch blocks below.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            dbHelper.BeginTransaction();
                            // i advances in step with the foreach over ids and is the only link
                            // between an id and its value.
                            int i = 0;
                            foreach (var id in ids)
                            {
                                // The pair for row i is built twice, once for the description and
                                // once for the write; both must name the same column and value or
                                // the log will not match the update.
                                string sqlUpdateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + sqlUpdateLog);
                                i++;
                            }
                            // Commits after all rows are updated; any exception in the loop goes
                            // to the rollback below instead.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;           
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// 按照编号批量设置对象属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新字段名</param>
        /// <param name="updateValues">更新后的值</param>
        /// <returns>影响的行数</returns>
         public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
         {
             // Pairs codes with updateValues by position and updates by the Code column directly,
             // without resolving Ids first. updateValues must be at least as long as codes: a
             // shorter array throws IndexOutOfRangeException inside the loop, which rolls the
             // transaction back, and extra values are ignored.
             int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
             LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in ("
                 + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

             int result = 0;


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
                             photoManager manager = new photoManager(dbHelper, userInfo);
                             // The transaction covers only the business connection; the per-code
                             // entries written in the loop go through the user-center connection.
                             dbHelper.BeginTransaction();
                             int i = 0;
                             foreach (var code in codes)
                             {
                                 // No change description is built for this path; the log entry
                                 // below records the code, the column and the new value as given.
                                 result += manager.SetProperty(
                                            new KeyValuePair<string, object>(photoEntity.FieldCode, code)
                                            , new KeyValuePair<string, object>(updateField, updateValues[i])
                                        );
                                 // i is used for the log text before it advances, so each entry
                                 // shows the value applied to that code.
                                 BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                 i++;
                             }
                             dbHelper.CommitTransaction();
                         }
                         catch (Exception ex)
                         {
                             dbHelper.RollbackTransaction();
                             BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                             throw ex;
                         }
                         finally
                         {
                             dbHelper.Close();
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
             return result;
         }

        #endregion

        #region 取属性数组

        /// <summary>
        /// Returns the targetField value of each row whose fieldName column matches any of values.
        /// SetProperty04, SetProperty05 and BatchSetDeleteByCodes make the same manager call with
        /// FieldId as the target to turn match values into Ids.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件："
                + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] result;          


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Access is logged before the query runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// The condition is a list of column/value pairs; SetProperty03 makes the same manager call
        /// with FieldId as the target to collect the Ids it updates.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件："
                + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] result;          


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            // The returned array comes straight from the manager without further
                            // processing.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        #endregion

		#region 实体的方法

		/// <summary>
		/// Inserts one entity and returns the value AddEntity gives back, which is also logged as
		/// the new Id; statusCode becomes OKAdd and statusMessage is looked up from it only after
		/// the insert returns.
		/// </summary>
		public string Add(BaseUserInfo userInfo, photoEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            string result = string.Empty;
            // statusCode starts empty, but every failure path rethrows, so callers never receive
            // that empty value. statusMessage, an out parameter, is assigned only on the success
            // path, which the compiler accepts because the catches do not return.
            statusCode = string.Empty;          

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //Add和Update是数据修改的核心操作，一般放到另外的连接中以保证日志记录
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            result = manager.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Logged only after the insert has succeeded, using the Id it
                            // returned.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// Updates a whole entity and returns the affected count from UpdateEntity; the change
        /// description is taken from the entity before the write and logged with entity.Id
        /// afterwards.
        /// </summary>
        public int Update(BaseUserInfo userInfo, photoEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int result = 0;
            statusCode = string.Empty;
            string sqlUpdateLog = string.Empty;


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //Add和Update是数据修改的核心操作，一般放到另外的连接中以保证日志记录
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            // Built before UpdateEntity, so the description is captured before the
                            // row changes; moving it after the write would build it from the row's
                            // new state.
                            sqlUpdateLog = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Written after UpdateEntity returns, so only updates that completed
                            // without an exception get a change entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + sqlUpdateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }
        #endregion

        #region 删除

        /// <summary>
        /// Sets the deleted state on the row with this id through the manager, passing false as the
        /// second argument. The entry is written before the change, so it exists even when the
        /// delete fails.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            // The (object) cast selects the manager overload whose key parameter
                            // is object.
                            result = manager.SetDeleted((object)id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// The single condition is wrapped in a one-element array so it reaches the manager's
        /// array-based SetDeleted. Both the log line and the entry call Value.ToString(), so a null
        /// Value throws before anything is changed.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the business connection opens, so a failed delete still leaves
                    // this entry.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// The condition list goes straight to the manager with false as the second argument; the
        /// entry is written first, so it is recorded whether or not the change succeeds.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            // The list is passed as is, not converted to an array as the
                            // single-condition overload does.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Sets the deleted state on rows whose Code column equals code, using a one-element
            // condition array as SetDeleted02 does. Unlike the other SetDeleted overloads, the
            // entry is written only after the change succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int result = 0;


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
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            // The condition pair is built from FieldCode and the caller's code, so
                            // the match is on the Code column and not on the Id.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(photoEntity.FieldCode, code) });
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        #endregion

        #region 批量处理

        /// <summary>
        /// Inserts all entities in one business transaction. result is overwritten on each pass, so
        /// the method returns only the Id of the last entity added; an empty array returns
        /// string.Empty with status OKAdd, and a null array throws in the foreach and rolls back.
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, photoEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            string result = string.Empty;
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
                            // The transaction starts before the first insert, so either every
                            // entity is committed or, on any exception, all of them are rolled
                            // back.
                            dbHelper.BeginTransaction();
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            foreach (var entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                // Each insert is logged on the user-center connection at once; if
                                // a later insert fails, the rollback removes the rows but these
                                // entries remain.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set once for the whole batch, after every insert has
                            // returned.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// Updates every entity in one transaction and returns the summed affected counts. For
        /// example, three entities that each update one row return 3, and a failure on the third
        /// rolls back the first two.
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, photoEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            int result = 0;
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
                            dbHelper.BeginTransaction();
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            foreach (var entity in entities)
                            {
                                // Each description is taken just before its own entity's update,
                                // inside the same transaction, so earlier updates in the batch are
                                // already applied when later descriptions are built.
                                string sqlUpdateLog = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + sqlUpdateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// Passes the whole id array to the manager's SetDeleted in one call inside a transaction,
        /// so the result is the count that single call returns; the entry listing all ids is
        /// written before the change.
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids is joined for the log text, so a null array throws here, before any connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int result = 0;


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // One call covers the whole array, with no per-row loop, so no per-row
                            // entries are written; false is passed as in the single-id overload.
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// Converts codes to Ids with GetProperties and then sets the deleted state on those Ids.
        /// The lookup runs before BeginTransaction, so only the delete itself is inside the
        /// transaction.
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int result = 0;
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
                            photoManager manager = new photoManager(dbHelper, userInfo);
                            // The log entry below lists these resolved Ids, not the codes the
                            // caller sent.
                            ids = manager.GetProperties(photoEntity.FieldCode, codes, photoEntity.FieldId);
                            dbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // Written after the commit, so this entry is recorded only for a
                            // committed change.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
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
            return result;
        }

        #endregion
        #endregion
    }
}
