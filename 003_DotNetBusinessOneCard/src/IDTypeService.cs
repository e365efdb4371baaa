/*
 * Exposes create, read, update and soft-delete style operations on ID type rows as a WCF service,
 * with every public method following one fixed sequence. A call records a debug start time, writes
 * a text log line, opens a user-center helper for access and exception logging, then opens a
 * separate business helper on which an IDTypeManager does the real query or write. Exceptions from
 * the business work are logged through the user-center helper and rethrown, and both helpers are
 * closed in finally blocks before their using blocks dispose them. Several multi-row writers wrap
 * their loops in a business transaction that commits after the last row or rolls back on any
 * exception. No field is reassigned after construction, so each call works only through the
 * connections it opens itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ID类型
    /// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class IDTypeService: MarshalByRefObject,  IIDTypeService,IIDTypeServiceAuto
    {
        /// <summary>
        /// Category label passed to every BaseLogManager.Add call in this class, so all access-log
        /// rows written here share it; it is also spliced into most of the text log lines, though
        /// the first GetDataTable overload leaves it out.
        /// </summary>
        private string serviceName = "IDType";
        /// <summary>
        /// Connection string for the user-center database, read from BaseSystemInfo when the
        /// instance is created. Each method opens its logging helper with it, and that helper
        /// carries both the access-log rows and the exception-log rows.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database holding the ID type rows, also read once at
        /// construction. Each method opens a second, separate helper with it, and only that helper
        /// is handed to IDTypeManager or DbLogic.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region construct

		/// <summary>
        /// ID类型
        /// </summary>
		public IDTypeService()
        {
            // 默认方法
        }

        #endregion

		#region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		/// <summary>
        /// 按条件取数据表01（in用法）
        /// </summary>
  		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns the rows whose fieldName column matches any entry of values, sorted by the
            // sort-code column. StartDebug returns a start marker that EndDebug receives at the
            // end; because every failure is rethrown, EndDebug runs only when the call succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(  userInfo, MethodBase.GetCurrentMethod());
            // Built before any connection opens. string.Join throws ArgumentNullException for a
            // null values array and reading RealName throws for a null userInfo, so either fails
            // the call before database work starts. Example: fieldName Code with values [A,B] logs
            // the condition as Code in (A,B).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Pre-named empty table that the manager's result replaces on success; on failure it
            // is never returned, since every failure path ends in a rethrow.
            DataTable result = new DataTable(IDTypeEntity.TableName);
            
            // The user-center helper is created first and closed last, so it is still open when
            // either catch block needs to log an exception through it.
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    // The access row is written before the query runs, so a request that later
                    // fails still leaves an entry beside its exception log.
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    // A second helper from its own factory call, because the business database
                    // type and the user-center database type are configured separately and may
                    // differ.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // The sort column is fixed to the sort-code field here; this overload
                            // gives the caller no way to choose another ordering.
                            result = iDTypeManager.GetDataTable(fieldName, values, IDTypeEntity.FieldSortCode);
                            // Renames the table the manager returned so callers see the entity
                            // table name whatever name the manager gave it.
                            result.TableName = IDTypeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Exceptions from the business query are logged through the still-open
                            // user-center helper and then rethrown; the rethrown exception then
                            // reaches the outer catch as well.
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {       
                            // Closes the business connection on success and failure alike; the
                            // enclosing using block then disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }                
                catch (Exception ex)
                {
                    // Receives failures from opening the user-center connection or writing the
                    // access row, plus anything rethrown by the inner handler, logs them through
                    // the same helper and rethrows to the service caller.
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Runs after the business helper has been closed, so the user-center
                    // connection stays open for both exception handlers.
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		/// <summary>
        /// 按条件取数据表02
        /// </summary>
  		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Returns rows chosen by a caller-written where clause and column list, defaulting the
            // ordering to the sort-code field. The parameters go through to the manager unchanged
            // apart from that default.
            int debugStartTime = BaseBusinessLogic.StartDebug(  userInfo, MethodBase.GetCurrentMethod());
            // The raw selectField, whereSql and sort are logged before sort is defaulted, so an
            // omitted sort appears empty in this line even though the query uses the sort-code
            // field.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            
            // Null or empty sort falls back to the sort-code field. Example: sort null becomes
            // IDTypeEntity.FieldSortCode, while a sort of Name DESC is passed on unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                 sort = IDTypeEntity.FieldSortCode;
            }    
            DataTable result = new DataTable(IDTypeEntity.TableName);
            
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // selectField and whereSql are forwarded exactly as given, null
                            // included; how a null column list or empty condition is read is left
                            // to the manager.
                            result = iDTypeManager.GetDataTable(selectField, whereSql, sort);
                            // Same renaming as the other table readers, so every DataTable this
                            // class returns carries the entity table name.
                            result.TableName = IDTypeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters, string selectField = null, string sort = null)
		/// <summary>
        /// 按条件取数据表03
        /// </summary>
  		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters, string selectField = null, string sort = null)
        {
            // Returns rows matched by a list of key-value conditions, with an optional column list
            // and the same sort-code default as the where-clause overload.
            int debugStartTime = BaseBusinessLogic.StartDebug(  userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the condition list into one log string; the
            // pairs themselves are handed to the manager rather than joined into SQL in this
            // method.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            
            if (string.IsNullOrEmpty(sort))
            {
                 // Null or empty sort becomes the sort-code field, matching the where-clause
                 // overload.
                 sort = IDTypeEntity.FieldSortCode;
            }    
            DataTable result = new DataTable(IDTypeEntity.TableName);
            
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // The manager takes selectField first, then the conditions, then sort,
                            // which is a different order from this method's own parameters.
                            result = iDTypeManager.GetDataTable(selectField, parameters, sort);
                            result.TableName = IDTypeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		/// <summary>
        /// 按条件分页取数据表01
        /// </summary>
  		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows plus the total matching count through recordCount. Unlike
            // the other readers it goes through DbLogic rather than IDTypeManager.
            int debugStartTime = BaseBusinessLogic.StartDebug(  userInfo, MethodBase.GetCurrentMethod());
            // Logs the page index, but pageSize and group are not written to the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            
            DataTable result = new DataTable(IDTypeEntity.TableName);
            
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // DbLogic pages the entity table keyed on the Id field. Sort gets no
                            // default here, so a null sort reaches DbLogic as is. recordCount is
                            // assigned only by this call, and every path that skips it ends in a
                            // rethrow, which is why the compiler accepts the out parameter.
                            result = DbLogic.GetDataTableByPage(dbHelper, out recordCount, IDTypeEntity.TableName, IDTypeEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            result.TableName = IDTypeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        
        
		#region public IDTypeEntity GetEntity(BaseUserInfo userInfo, string id)
		/// <summary>
        /// 获取实体01
        /// </summary>
  		public IDTypeEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads a single ID type entity by its primary key through the manager and returns it
            // without changes.
            int debugStartTime = BaseBusinessLogic.StartDebug(  userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            
            // Starts as null and holds whatever the manager returns for the id, so a caller sees
            // exactly the manager's result for an unknown id.
            IDTypeEntity entity = null;

            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    // Access row written before the lookup, as in the table readers.
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // The manager does the key lookup; nothing here validates id, so null
                            // or empty ids reach the manager as given.
                            entity = iDTypeManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

		#region public IDTypeEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		/// <summary>
        /// 按编号获取实体
        /// </summary>
  		public IDTypeEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Loads one entity by the code column instead of Id; the structure matches GetEntity
            // apart from the lookup call.
            int debugStartTime = BaseBusinessLogic.StartDebug(  userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            
            // Same null start as GetEntity; the returned value is the manager's result for code,
            // unchanged.
            IDTypeEntity entity = null;

            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // The code is passed to the manager's own code lookup rather than
                            // being wrapped into a key-value condition as GetIdByCode does.
                            entity = iDTypeManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

		#region public string GetIdByCode(BaseUserInfo userInfo, string code)
		/// <summary>
        /// 按编号获取Id
        /// </summary>
  		public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Maps a code to the Id of its row by reading one column under a single code
            // condition, without loading the entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(  userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            
            // Declared without a value. The compiler accepts this because every path that reaches
            // the return passes through the assignment inside the try, and every other path
            // throws.
            string result;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // Builds one code=value condition and names Id as the column to read.
                            // Example: code A01 becomes the pair (FieldCode, A01) with target
                            // FieldId, and the manager's string result is returned.
                            result = iDTypeManager.GetProperty(new KeyValuePair<string, object>(IDTypeEntity.FieldCode,code), IDTypeEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public string GetNameByCode(BaseUserInfo userInfo, string code)
		/// <summary>
        /// 按编号获取名称
        /// </summary>
  		public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Maps a code to the name column of its row; same single-condition read as GetIdByCode
            // with a different target column.
            int debugStartTime = BaseBusinessLogic.StartDebug(  userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            
            string result;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // Condition on the code column, target the name column, so a display
                            // name is fetched without loading the entity.
                            result = iDTypeManager.GetProperty(new KeyValuePair<string, object>(IDTypeEntity.FieldCode,code), IDTypeEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public string GetNameById(BaseUserInfo userInfo, string Id)
		/// <summary>
        /// 按Id获取名称
        /// </summary>
  		public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reads the name column for a row chosen by its Id; the parameter named Id carries the
            // key value.
            int debugStartTime = BaseBusinessLogic.StartDebug(  userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            
            string result;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // Keys the condition on the Id field and reads the name field, the
                            // reverse pairing of GetIdByCode.
                            result = iDTypeManager.GetProperty(new KeyValuePair<string, object>(IDTypeEntity.FieldId,Id), IDTypeEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        
		
		#region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		/// <summary>
        /// 获取属性01
        /// </summary>
  		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads any single column, named by targetField, from the row whose Id equals id.
            int debugStartTime = BaseBusinessLogic.StartDebug(  userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            
            string result;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // Wraps id into an Id=value condition; targetField is forwarded as
                            // given, so it has to name a column the manager can read.
                            result = iDTypeManager.GetProperty(new KeyValuePair<string, object>(IDTypeEntity.FieldId,id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        
		#region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string,object> parameter, string targetField)
		/// <summary>
        /// 获取属性02
        /// </summary>
  		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string,object> parameter, string targetField)
        {
            // Reads one column from the row chosen by a single caller-supplied condition pair.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs while building the log line, so a pair with a null
            // Value throws NullReferenceException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            
            string result;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // The condition pair and target column pass through unchanged; this
                            // overload adds nothing beyond logging and connection handling.
                            result = iDTypeManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters, string targetField)
		/// <summary>
        /// 获取属性03
        /// </summary>
  		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters, string targetField)
        {
            // Reads one column from the row matched by a list of condition pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            
            string result;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    // The access row is written before the business helper is even created, so it
                    // is recorded even when opening the business connection fails.
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod()); 
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // All pairs are handed over together; which row supplies the value
                            // when several match is decided by the manager.
                            result = iDTypeManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		/// <summary>
        /// 设置属性01
        /// </summary>
  		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns named in parameters on the row with the given id and returns the
            // manager's count of changed rows.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id +")：" + ConvertUtil.ParametersToString(parameters));
            
            // Stays 0 unless the manager reports changed rows; that count is returned unchanged.
            int result = 0;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    // No access row is written before the update in this overload; the only log
                    // row comes after the change and carries the diff.
                    dbUserCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // Built before SetProperty so that any read it makes of the stored row
                            // sees the values before they are overwritten.
                            string updateLog = iDTypeManager.GetUpdateLog(id, parameters);
                            result = iDTypeManager.SetProperty(id, parameters);
                            // Written only after a successful update, pairing the id with the diff
                            // text; a failed update leaves only exception-log rows.
                            BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		/// <summary>
        /// 设置属性02
        /// </summary>
  		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the row chosen by one condition pair, first resolving that pair to a single
            // Id and then updating by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            // Logs the condition and the update list separately, each converted to text through
            // ConvertUtil.ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            
            int result = 0;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // One Id is read under the condition, and that single id drives both
                            // the diff and the update, so the update is keyed on the id the
                            // manager returns rather than on the condition itself.
                            string id = iDTypeManager.GetProperty(whereParameter, IDTypeEntity.FieldId);
                            string updateLog = iDTypeManager.GetUpdateLog(id, parameters);
                            result = iDTypeManager.SetProperty(id, parameters);
                            // The log row names the resolved id, not the condition the caller
                            // supplied.
                            BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		/// <summary>
        /// 设置属性03
        /// </summary>
  		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matched by a list of condition pairs, one id at a time, and
            // returns the summed counts.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            
            int result = 0;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // Collects the Ids of the rows the manager finds for the condition
                            // list before any update runs.
                            string[] ids = iDTypeManager.GetProperties(whereParameters, IDTypeEntity.FieldId);
                            // Unlike the name-and-values overloads below, no BeginTransaction call
                            // surrounds this loop.
                            foreach (string id in ids)
                            {
                                string updateLog = iDTypeManager.GetUpdateLog(id, parameters);
                                // Counts add up across ids. Example: three matched ids each
                                // reporting 1 changed row give a result of 3; an empty id array
                                // leaves the result at 0.
                                result += iDTypeManager.SetProperty(id, parameters);
                                // One log row per id, each carrying that id's own diff.
                                BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string,object> parameter)
		/// <summary>
        /// 设置属性04
        /// </summary>
  		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string,object> parameter)
        {
            // Applies one column update to every row whose name column matches any entry of
            // values, inside a single business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            // string.Join over the object array calls ToString on each value for the log; a null
            // values array throws here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            
            int result = 0;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the id lookup, so the lookup and every
                            // update run on the same transactional helper.
                            dbHelper.BeginTransaction();
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // Finds the Id of each row whose name column is in values. Example:
                            // name Code with values [A,B] yields the Ids of rows whose code is A
                            // or B.
                            string[] ids = iDTypeManager.GetProperties(name, values, IDTypeEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = iDTypeManager.GetUpdateLog(id, parameter);
                                // The single pair is the column update applied to each id; the
                                // per-id counts are summed into result.
                                result += iDTypeManager.SetProperty(id, parameter);
                                // The log row is written through dbUserCenterHelper, a different
                                // helper from the one the transaction was begun on.
                                BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit runs only after every id has been updated and logged; any
                            // exception before it goes to the rollback below.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback comes first so the business changes are undone before the
                            // exception is logged and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		/// <summary>
        /// 设置属性05
        /// </summary>
  		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same as the previous overload but applies a list of column updates, and accepts ids
            // directly when name is the Id column.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            
            int result = 0;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction covers the id resolution and every update below.
                            dbHelper.BeginTransaction();
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            string[] ids = null;
                            // A name equal to id in any letter case skips the lookup and treats
                            // values as ids; any other name is first resolved to ids. Example:
                            // name ID with values [5,7] updates ids 5 and 7 directly, while name
                            // Code with [A] first looks up the Id for code A. A null name throws
                            // at ToLower.
                            if (name.ToLower() != "id")
                                ids = iDTypeManager.GetProperties(name, values, IDTypeEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each id receives the whole parameters list, and the per-id counts
                            // add up in result; a null entry produced by the conversion above is
                            // passed on as a null id.
                            foreach (string id in ids)
                            {
                                string updateLog = iDTypeManager.GetUpdateLog(id, parameters);
                                result += iDTypeManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit follows the last update; any failure in the loop rolls back
                            // all of them.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 批量设置属性
        /// 根据ID，批量对应设置指定值
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Writes a different value to the same column for each id, pairing ids and
            // updateValues by position inside one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());

            // Both arrays are joined for the log line; a null array for either one throws here
            // before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            
            int result = 0;

            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    // Marks the start of the batch in the access log before any row changes; one
                    // further row is added per updated id.
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );

                            // ids and updateValues are paired by position, so their lengths must
                            // match. Example: ids [a,b] with values [x] fails here before the
                            // transaction begins, while [a,b] with [x,y] sets a to x and b to y.
                            if (ids.Length != updateValues.Length) 
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                // The mismatch is logged through the user-center helper and then
                                // thrown into the catch below.
                                BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, exception);
                                throw exception;
                            }

                            // Begun only after the length check, so the whole loop commits or
                            // rolls back as one unit.
                            dbHelper.BeginTransaction();
                            // Position counter shared by both arrays, advanced once per id so
                            // updateValues[i] always belongs to the current id.
                            int i = 0;
                            foreach (string id in ids)
                            {

                                // The one-column update pair is built from updateField and the
                                // value at position i; its diff is taken before the write.
                                string updateLog = iDTypeManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The same pair is rebuilt for the write, and each id's count is
                                // added to result.
                                result += iDTypeManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                i = i + 1;
                            }

                            // Reached only after every id was updated and logged.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 批量设置属性
        /// 根据编号，批量对应设置指定值
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Writes a different value to one column for each code, pairing codes and updateValues
            // by position inside one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            
            int result = 0;

            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for logging only; this method writes no access row before the
                    // updates.
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // The transaction begins after the manager is created and before the
                            // first update.
                            dbHelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates rows by a code=value condition with a single column
                                // pair, without resolving ids first. updateValues needs at least
                                // as many entries as codes, otherwise updateValues[i] throws and
                                // the catch rolls back.
                                result += iDTypeManager.SetProperty(new KeyValuePair<string, object>(IDTypeEntity.FieldCode, code),new KeyValuePair<string, object>(updateField, updateValues[i]));
                                 // No diff is computed in this method; the log records the code,
                                 // the field name and the raw value written.
                                 BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）："+ updateValues[i]);
                                i = i + 1;
                            }
                            // Commits every code's update together after the loop ends.
                            dbHelper.CommitTransaction();
     
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		/// <summary>
        /// 获取多属性01
        /// </summary>
  		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of the rows whose fieldName column matches any entry
            // of values, as one string array.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            // string.Join over values means a null array throws while logging, before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            
            string[] result;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // Lookup and projection both happen in the manager; this method only
                            // logs and manages connections around it.
                            result = iDTypeManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		/// <summary>
        /// 获取多属性02
        /// </summary>
  		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Returns the targetField values of the rows matched by a list of condition pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            
            string[] result;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // The condition list goes to the manager as a whole; the manager
                            // builds the condition from it.
                            result = iDTypeManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public string Add(BaseUserInfo userInfo, IDTypeEntity entity, out string statusCode, out string statusMessage)
		/// <summary>
        /// 增加一行数据
        /// </summary>
  		public string Add(BaseUserInfo userInfo, IDTypeEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity, returns its new id and reports an add status code and message
            // through the out parameters.
            int debugStartTime = BaseBusinessLogic.StartDebug(  userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            
            // Starts empty and holds the new row's id once AddEntity returns.
            string id = string.Empty;
            // statusCode gets an early value; statusMessage does not need one, because every path
            // that returns runs its assignment inside the try and every other path throws.
            statusCode = string.Empty;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // AddEntity inserts the row and returns its id, which becomes both the
                            // return value and part of the log entry.
                            id = iDTypeManager.AddEntity(entity);
                            // The status code is the string form of StatusCode.OKAdd, and
                            // GetStateMessage turns that code into the message returned through
                            // statusMessage.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = iDTypeManager.GetStateMessage(statusCode);
                            
                            // Logged after the insert, once the id is known; no transaction is
                            // opened for a single insert.
                            BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + id + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

		#region public int Update(BaseUserInfo userInfo, IDTypeEntity entity, out string statusCode, out string statusMessage)
		/// <summary>
        /// 更新数据
        /// </summary>
  		public int Update(BaseUserInfo userInfo, IDTypeEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity, returns the manager's count and reports an update status code
            // and message through the out parameters.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            
            int result = 0;
            statusCode = string.Empty;
            // Declared outside the try so it can carry the diff into the log entry written after
            // the update.
            string updateLog = string.Empty;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // Computed before UpdateEntity so any read of the stored row happens
                            // before the row changes.
                            updateLog = iDTypeManager.GetUpdateLog(entity);
                            result = iDTypeManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            // The message is looked up from the OKUpdate code by the same manager
                            // that did the update.
                            statusMessage = iDTypeManager.GetStateMessage(statusCode);
                            
                            // The log entry pairs the entity's Id with the diff text and is
                            // written only after the update succeeded.
                            BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
		
		
		#region public int SetDeleted(BaseUserInfo userInfo, string id)
		/// <summary>
        /// 删除01
        /// </summary>
  		public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Applies the manager's SetDeleted to the row with the given id and returns its count.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            
            int result = 0;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    // Logged before the change, so the request is recorded even when SetDeleted
                    // fails afterwards.
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // The count comes straight from the manager; no transaction is opened
                            // for this single call.
                            result = iDTypeManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		/// <summary>
        /// 删除02
        /// </summary>
  		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Applies the manager's SetDeleted to the rows matched by one condition pair.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws on a null Value; the same expression is evaluated
            // again for the access log below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            
            int result = 0;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    // The access row records the condition before the change runs.
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // The condition is passed as a pair, so the manager decides how many
                            // rows it covers.
                            result = iDTypeManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		/// <summary>
        /// 删除03
        /// </summary>
  		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Applies the manager's SetDeleted to the rows matched by a list of condition pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            
            int result = 0;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    // The pairs are converted to text a second time for the access row, which is
                    // written before the change.
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // All pairs go to the manager in one call; the returned count is
                            // passed back unchanged.
                            result = iDTypeManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        
		#region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		/// <summary>
        /// 按编号置删除状态
        /// </summary>
  		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Applies SetDeleted to the rows whose code column equals code and returns the count.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            
            int result = 0;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // Wraps code into a code=value pair and reuses the single-condition
                            // SetDeleted overload of the manager.
                            result = iDTypeManager.SetDeleted(new KeyValuePair<string, object>(IDTypeEntity.FieldCode, code));
                            
                            // Written after the change, unlike the other SetDeleted overloads
                            // here, which log before it.
                            BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
		
		
		#region public string BatchAdd(BaseUserInfo userInfo, IDTypeEntity[] entities, out string statusCode, out string statusMessage)
		/// <summary>
        /// 批量增加
        /// </summary>
  		public string BatchAdd(BaseUserInfo userInfo, IDTypeEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one transaction and returns the id of the last one added.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            
            // Overwritten on each insert, so the return value is the last entity's id; with an
            // empty array it stays string.Empty while the status still reports success.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction starts before the manager is created and covers
                            // every insert, so one failed insert rolls back the whole batch.
                            dbHelper.BeginTransaction();
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            foreach (IDTypeEntity entity in entities)
                            {
                                result = iDTypeManager.AddEntity(entity);
                                
                                // One log row per inserted entity, written as soon as its id is
                                // known, through the user-center helper rather than dbHelper.
                                BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
                            }

                            // Status is set only after every insert succeeded and before the
                            // commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = iDTypeManager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the inserts before the exception is logged and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public int BatchUpdate(BaseUserInfo userInfo, IDTypeEntity[] entities, out string statusCode, out string statusMessage)
		/// <summary>
        /// 批量更新
        /// </summary>
  		public int BatchUpdate(BaseUserInfo userInfo, IDTypeEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and returns the summed counts.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // Each entity's diff is taken before its own update and the counts add
                            // up. Example: two entities each reporting 1 changed row give a result
                            // of 2.
                            foreach (IDTypeEntity entity in entities)
                            {
                                string updateLog = iDTypeManager.GetUpdateLog(entity);
                                result += iDTypeManager.UpdateEntity(entity);
                            
                                // Each log row carries the entity's Id and its diff.
                                BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }

                            // Set after the loop, so the status reports success only once every
                            // update has run.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = iDTypeManager.GetStateMessage(statusCode);
                            // Commit follows the status assignment; a failure before this point
                            // rolls back every update.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

		#region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		/// <summary>
        /// 批量删除
        /// </summary>
  		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Applies SetDeleted to a whole id array in one manager call inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            // ids are joined for the log; a null array throws here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            
            int result = 0;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    // The access row lists every id before the change runs.
                    BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            dbHelper.BeginTransaction();
                            // One manager call receives the whole array, so the result is the
                            // manager's count for the batch, not a per-id sum computed here.
                            result = iDTypeManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 按编号批量删除
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to ids and then applies SetDeleted to those ids inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            
            int result = 0;
            // Declared at method level so the resolved ids can still be written to the log after
            // commit.
            string[] ids = null;
            using (IDbHelper dbUserCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenterHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            IDTypeManager iDTypeManager = new IDTypeManager( dbHelper, userInfo );
                            // Codes are turned into ids by a lookup that runs before
                            // BeginTransaction, so the lookup sits outside the transaction and
                            // only the change itself is inside it.
                            ids = iDTypeManager.GetProperties(IDTypeEntity.FieldCode, codes, IDTypeEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // The change is keyed on the resolved ids, so codes with no matching
                            // row add nothing to the id array.
                            result = iDTypeManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();

                            // Logged after commit, listing the resolved ids rather than the codes
                            // the caller sent.
                            BaseLogManager.Instance.Add(dbUserCenterHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbUserCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenterHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
