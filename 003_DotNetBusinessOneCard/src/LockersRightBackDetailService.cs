/*
 * Serves reads and writes of the table named by LockersRightBackDetailEntity.TableName as a WCF
 * service; the IncludeExceptionDetailInFaults setting makes the service send exception details to
 * clients in faults. Each public method delegates the real query or write to
 * LockersRightBackDetailManager, or to DbLogic for paging. Each one follows the same path: start a
 * debug timer, write a text log line, open a helper on the user-center database for audit and
 * exception logging, open a second helper on the business database for the data work, then close
 * both in finally blocks and stop the timer. The two helpers are independent connections, so audit
 * rows written through the user-center helper are never part of a business-database transaction.
 * Some multi-row writes wrap their work in BeginTransaction and CommitTransaction on the business
 * helper and roll back in the catch, while others loop with no transaction.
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
    /// 智能柜存取记录表（WCF服务代码）
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class LockersRightBackDetailService : MarshalByRefObject, ILockersRightBackDetailService, ILockersRightBackDetailServiceAuto
    {
    	/// <summary>
    	/// Service label passed to every BaseLogManager.Add call and put into every WriteLog line,
    	/// so all audit and text-log entries from this class carry the same name.
    	/// </summary>
    	private string serviceName = "LockersRightBackDetail";
    	
    	/// <summary>
    	/// Read from BaseSystemInfo once, when the instance is created. In this class the
    	/// user-center connection carries only audit entries (BaseLogManager) and exception records
    	/// (BaseExceptionManager), never rows of the table itself.
    	/// </summary>
    	private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Every read and write of the table runs on a helper opened with this string. Its database
        /// type comes from BaseSystemInfo.BusinessDbType, which is looked up separately from the
        /// user-center type, so the two helpers may be different kinds.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 取数据表 by whereIn values
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
			// StartDebug hands back a start value that EndDebug consumes at the end of the method.
			// EndDebug sits after the using blocks, so it runs only when no exception escapes; a
			// failed call has no matching EndDebug.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// String.Join throws ArgumentNullException when values is null, and reading
			// userInfo.RealName throws when userInfo is null. Either case fails on this line,
			// before any database connection is opened or any audit entry is written.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");
			
            // Placeholder that is replaced by the manager's result on success. When anything fails
            // the exception is rethrown, so this empty table is never what a caller receives.
            DataTable dt = new DataTable(LockersRightBackDetailEntity.TableName);
            // The user-center helper is opened first and stays open around the whole business
            // call, because both catch blocks below log exceptions through it, including failures
            // of the business database.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the business query runs, so the call is
                    // recorded even when the query later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // A second, separate helper whose type comes from BusinessDbType. Its lifetime
                    // is nested inside the user-center helper's, so it is always closed before
                    // that one.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // A new manager is built per call and bound to this open helper and
                            // the caller's userInfo; nothing is kept between calls.
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // This overload takes no sort from the caller and always orders by
                            // FieldSortCode. The WriteLog text above describes the condition as
                            // fieldName in (values), so values {"1","2"} would be logged as
                            // "fieldName in (1,2)".
                            dt = manager.GetDataTable(fieldName, values,LockersRightBackDetailEntity.FieldSortCode);
							// The table name is set again after the manager returns, so the result
							// always carries the entity's table name. A DataTable with no
							// TableName cannot be serialized, and this table is sent back over
							// WCF.
							dt.TableName = LockersRightBackDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged here and rethrown; the outer catch then
                            // receives the same exception and logs it again through the same
                            // user-center helper.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs whether or not the query failed; the enclosing using block also
                            // disposes the helper afterwards.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Receives failures from opening the user-center connection, from the audit
                    // write, and any exception rethrown by the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business helper, since the inner catch may still need
                    // this connection to log an exception.
                    userCenterDbHelper.Close();
                }
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return dt;
        }

		/// <summary>
        /// 获取数据表  selectField：要返回的数据库字段，如“id,description”
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// selectField, whereSql and sort are concatenated into the log exactly as given; a
			// null argument appears as empty text, because string concatenation treats null as
			// empty.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
			// A null or empty sort falls back to FieldSortCode. For example sort "" becomes
			// FieldSortCode, while "Id DESC" is passed through unchanged.
			if (string.IsNullOrEmpty(sort))
			{
				sort = LockersRightBackDetailEntity.FieldSortCode;
			}
			
            DataTable dt = new DataTable(LockersRightBackDetailEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The label 获取数据表02 separates this overload from the two other GetDataTable
                    // overloads in the audit log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // The caller's whereSql string is passed on unchanged; this method
                            // adds no condition of its own, so whatever the caller writes there is
                            // all that limits the rows.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
							// Renamed for the same reason as in the first overload: the table
							// leaves the service over WCF.
							dt.TableName = LockersRightBackDetailEntity.TableName;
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
			return dt;
        }
		
		/// <summary>
        /// 获取数据表  selectField：要返回的数据库字段，如“id,description”
        /// </summary>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters, string selectField = null, string sort = null)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// ConvertUtil.ParametersToString renders the conditions only for the text log; the
			// list itself goes to the manager unmodified.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort ); 
			// Same default as the whereSql overload: a null or empty sort becomes FieldSortCode
			// before the query.
			if (string.IsNullOrEmpty(sort))
			{
				sort = LockersRightBackDetailEntity.FieldSortCode;
			}
			
            DataTable dt = new DataTable(LockersRightBackDetailEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry first, then the query, so attempts that fail are still recorded.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // Conditions travel as key/value pairs instead of a SQL string. The
                            // manager takes selectField, parameters, sort in that order, which
                            // differs from this method's own parameter order.
                            dt = manager.GetDataTable(selectField, parameters, sort);
							dt.TableName = LockersRightBackDetailEntity.TableName;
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
			return dt;
        }
		
		/// <summary>
        /// 分页取数据表
        /// </summary>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Only pageIndex is written to the text log; pageSize and group do not appear in it.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex); 
			
            // Placeholder table; it is replaced by DbLogic's page of rows on success.
            DataTable dt = new DataTable(LockersRightBackDetailEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the paging query runs, so failed page requests are recorded
                    // too.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly, with the
                            // table name and FieldId as the key column. Unlike the other reads, a
                            // null sort gets no FieldSortCode default and is passed through as is.
                            // This call assigns recordCount, which is what satisfies the out
                            // parameter on the success path.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, LockersRightBackDetailEntity.TableName, LockersRightBackDetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							// Renamed after DbLogic returns so the page carries the entity's table
							// name when it is serialized back to the client.
							dt.TableName = LockersRightBackDetailEntity.TableName;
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
			return dt;
        }
		
		/// <summary>
        /// 获取实体
        /// </summary>
		public LockersRightBackDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Only the id is logged; the returned entity's contents are not written to the text
			// log.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：取实体01，获取实体 Id：" + id ); 
			
            // Null until the manager returns. Whatever the manager gives back for an id, the
            // entity or null, is returned to the caller without a check here.
            LockersRightBackDetailEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The read is audited before the lookup runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // Lookup by primary key; no transaction is opened, since this is a
                            // single read.
                            entity = manager.GetEntity(id);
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
			return entity;
        }
		
		#region public LockersRightBackDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code) 按编号获取实体
        /// <summary>
        /// 按编号获取实体
        /// public LockersRightBackDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// </summary>
        public LockersRightBackDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：GetEntityByCode，获取实体 Code：" + code ); 
			
            // Holds the manager's result; it is returned to the caller unchanged.
            LockersRightBackDetailEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit label for the by-code lookup, written before the query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // Looks the row up by the code column instead of the key. Which row
                            // comes back when several share a code is left to the manager; this
                            // method makes no choice of its own.
                            entity = manager.GetEntityByCode(code);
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
			return entity;
        }
		#endregion
		
        #region public string GetIdByCode(BaseUserInfo userInfo, string code) 按编号取Id
        /// <summary>
        /// 按编号取Id
        /// public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id" ); 
			
            // Declared without a value. The compiler accepts the final return because every path
            // that reaches it has passed through the assignment in the inner try; every catch
            // rethrows.
            string property;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // Reads the single column FieldId from the row matched by FieldCode =
                            // code, using the manager's single-pair GetProperty overload. For code
                            // "A01" the condition pair is (FieldCode, "A01") and the target is
                            // FieldId.
                            property = manager.GetProperty(new KeyValuePair<string, object>(LockersRightBackDetailEntity.FieldCode, code),LockersRightBackDetailEntity.FieldId);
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
			return property;
        }
		#endregion
		
		#region public string GetNameByCode(BaseUserInfo userInfo, string code) 按编号取name
        /// <summary>
        /// 按编号取name
        /// public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name" ); 
			
            // Assigned only inside the inner try, in the same way as GetIdByCode.
            string property;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // The same lookup as GetIdByCode, but it returns the FieldName column
                            // of the row matched by code.
                            property = manager.GetProperty(new KeyValuePair<string, object>(LockersRightBackDetailEntity.FieldCode, code),LockersRightBackDetailEntity.FieldName);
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
			return property;
        }
		#endregion
		
        #region public string GetNameById(BaseUserInfo userInfo, string Id) 按Id取name
        /// <summary>
        /// 按Id取name
        /// public string GetNameById(BaseUserInfo userInfo, string Id)
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name" ); 
			
            // Definitely assigned by the time of the return, because every failure path rethrows.
            string property;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // Matches on FieldId instead of FieldCode and returns FieldName; the
                            // parameter named Id is used as the key value.
                            property = manager.GetProperty(new KeyValuePair<string, object>(LockersRightBackDetailEntity.FieldId, Id),LockersRightBackDetailEntity.FieldName);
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
			return property;
        }
		#endregion
		
		#region public string GetProperty(BaseUserInfo userInfo, string id, string targetField) 获取数据列
        /// <summary>
        /// 获取数据列
        /// public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// </summary>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField ); 
			
			// Set only by the manager call; a failure never reaches the return.
			string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // targetField is any column name the caller supplies. It is passed
                            // through without checking it against the entity's fields, so an
                            // unknown name surfaces as whatever error the manager or database
                            // raises.
                            value = manager.GetProperty(new KeyValuePair<string, object>(LockersRightBackDetailEntity.FieldId, id), targetField);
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
			return value;	
		}
		#endregion
		
		#region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField) 根据查询条件获取数据列
        /// <summary>
        /// 取属性
        /// public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// </summary>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// parameter.Value.ToString() throws NullReferenceException when the value is null, so
			// a null-valued condition fails on this log line before any database is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString(   ) + "，获取数据列：" + targetField ); 
			
			string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // The caller's pair is forwarded as is, so the condition column is
                            // whatever parameter.Key names, not necessarily the key column.
                            value = manager.GetProperty(parameter, targetField);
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
			return value;	
		}
		#endregion
		
		#region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 取属性
        /// public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// </summary>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The whole condition list is rendered once for the text log.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField ); 
			
			string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // All pairs in parameters go to the manager together; how they are
                            // combined is decided there, not in this method.
                            value = manager.GetProperty(parameters, targetField);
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
			return value;	
		}
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters) 按Id设置多个字段
        /// <summary>
        /// 按Id设置多个字段
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">键</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Both the id and every column/value pair are written to the text log before the
			// update.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters)); 
			
			// Starts at 0 and is replaced by the manager's affected-row count.
			int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written up front here. The only BaseLogManager call comes
                    // after the update, so a failed update leaves only the exception record.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // The change description is captured before SetProperty runs, so
                            // anything it reads from the database still reflects the values as
                            // they were before this update.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // Updates the listed columns on the row with this id. No transaction
                            // is begun on dbHelper for this single call.
                            result = manager.SetProperty(id, parameters);
							// Written after a successful write, so the audit row carries the id
							// and the before-update description from GetUpdateLog.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(),"更新 (Id:" + id + ")：" + updateLog);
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
		
		#region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 按条件设置多个字段
        /// <summary>
        /// 按条件设置多个字段
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">字段名及字段值</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Both the condition pair and the update pairs are rendered with ParametersToString
			// for the text log.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）"); 
			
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
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // Resolves the condition to one id string first; the update below is
                            // then keyed on that returned id, not on whereParameter itself.
                            string id = manager.GetProperty(whereParameter, LockersRightBackDetailEntity.FieldId);
                            // Built before the update so the description reflects the row's prior
                            // state.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // Updates by the resolved id; the affected count becomes the method's
                            // return value.
                            result = manager.SetProperty(id, parameters);
							// Audited only after the write succeeds, tagged with the resolved id.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(),"更新(Id:" + id + ")：" + updateLog);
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
		
		#region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 按多个条件设置多个字段
        /// <summary>
        /// 按多个条件设置多个字段
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">字段名及字段值</param>
        /// <param name="parameters">参数</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Logs both condition and update lists before any database work starts.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）"); 
			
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
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // Collects the FieldId of every row matched by whereParameters, then
                            // updates each row separately. With no matches the loop body never
                            // runs and 0 is returned.
                            string[] ids = manager.GetProperties(whereParameters, LockersRightBackDetailEntity.FieldId);
                            // No transaction is begun on dbHelper here, unlike SetProperty04 and
                            // SetProperty05, so updates finished before a failure are not rolled
                            // back by this method.
                            foreach (string id in ids)
                            {
                                // The description is taken per id, just before that id's own
                                // update.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // result adds up each call's affected count; for example, three
                                // ids that each update one row give 3.
                                result += manager.SetProperty(id, parameters);
								// One audit entry per id, written through the user-center helper
								// as each update completes.
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(),"更新(id:" + id + ")：" + updateLog);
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
		#endregion
		
		#region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter) 多个条件，设置单个字段
        /// <summary>
        /// 多个条件，设置单个字段
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">字段名</param>
        /// <param name="values">字段值</param>
        /// <param name="parameter">参数</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// This String.Join call uses the object[] overload, which turns each element into text
			// with ToString; a null values array throws ArgumentNullException before any database
			// work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",",values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）"); 
			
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
                            // The transaction is opened on the business helper before the ids are
                            // read, so the lookup and all the updates share it, and one failing
                            // update undoes the others.
                            dbHelper.BeginTransaction();
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // Translates the name/values condition into the FieldId values of the
                            // matching rows.
                            string[] ids = manager.GetProperties(name , values, LockersRightBackDetailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // GetUpdateLog takes a single pair here, matching the single-pair
                                // SetProperty call below.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // Sums affected rows across all ids; the total is returned only if
                                // the commit is reached.
                                result += manager.SetProperty(id, parameter);
								// Audit entries go through the separate user-center helper, so
								// they remain even when the business transaction is later rolled
								// back.
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(),"更新(id:" + id + ")：" + updateLog);
							}
                            // Commit only after every id has been updated; an exception in the
                            // loop skips it and reaches the rollback below.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this call on the business connection,
                            // then logs the exception and rethrows it.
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
		
		#region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters) 多个条件，设置多个字段
        /// <summary>
        /// 多个条件，设置多个字段
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">字段名</param>
        /// <param name="values">字段值</param>
        /// <param name="parameters">参数</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The condition column, its values and the update pairs are all logged before the
			// transaction starts.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",",values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）"); 
			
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
                            // Everything after this point, including the id lookup, runs inside
                            // one business transaction.
                            dbHelper.BeginTransaction();
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // Filled by one of the two branches below; both produce a string array
                            // of keys.
                            string[] ids = null;
							// Case-insensitive test of the column name: "Id", "ID" and "id" all
							// take the else branch, and any other name is translated to ids by a
							// lookup. A null name throws here, inside the try, so the catch rolls
							// the transaction back.
							if (name.ToLower() != "id")
							{
								// Finds the ids of the rows matched by name and values, reading
								// the FieldId column.
								ids = manager.GetProperties(name , values, LockersRightBackDetailEntity.FieldId);	
							}
							else
							{
								// When the condition column is the key itself, the values are used
								// as ids directly and no query is made. Each element becomes its
								// ToString text and null elements stay null; for example values
								// {5, "7", null} gives ids {"5", "7", null}.
								ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
							}
                            // In the id branch no check is made that each id exists; an unknown id
                            // is still passed to SetProperty and adds whatever count the manager
                            // returns.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Each id gets the same list of column updates; the counts are
                                // summed into result.
                                result += manager.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(),"更新(id:" + id + ")：" + updateLog);
							}
                            // Reached only when every update in the loop succeeded.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update made in this call on the business
                            // connection, then logs and rethrows.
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
		
		#region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Logs both arrays in full; a null ids or updateValues array makes String.Join throw
			// here, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" +  String.Join(",",ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",",updateValues) + "）"); 
			
			int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A start marker goes to the audit log before any data work, and one further
                    // entry is written per id as the loop runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // Ids and values are paired by position, so the two arrays must have
                            // the same length; for example, 3 ids with 2 values stops here. The
                            // check runs before BeginTransaction, so nothing has been written when
                            // it throws.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction starts only after the length check has passed and
                            // spans the whole update loop.
                            dbHelper.BeginTransaction();
                            // i tracks the position in ids so that updateValues[i] is the value
                            // for the current id: ids[0] gets updateValues[0], ids[1] gets
                            // updateValues[1], and so on.
                            int i = 0;
                            foreach (var id in ids)
                            {
                                // updateField is the same column for every id; only the value
                                // changes from one position to the next.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Sums the affected counts across all ids; the total is returned
                                // after the commit.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
								// One audit entry per id through the user-center helper; these
								// entries are not undone by a business rollback.
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(),"更新(id:" + id + ")：" + updateLog);
                                i = i + 1;
                            }
                            // Commits once, after all pairs are written, so the batch is stored as
                            // a whole or not at all on the business side.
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
		
		#region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 按编号批量更新
        /// <summary>
        /// 按编号批量更新
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The codes and the values are logged in full before any database work starts.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" +  String.Join(",",codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",",updateValues) + "）"); 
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
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // The transaction begins before the loop. There is no length check
                            // here, so if updateValues is shorter than codes, updateValues[i]
                            // throws IndexOutOfRangeException and the catch rolls back the updates
                            // already made.
                            dbHelper.BeginTransaction();
                            // Position counter pairing codes[i] with updateValues[i].
                            int i = 0;
                            foreach (var code in codes)
                            {
                                // Matches rows by FieldCode directly through the pair-based
                                // SetProperty, without resolving ids first and without calling
                                // GetUpdateLog.
                                result += manager.SetProperty(new KeyValuePair<string, object>(LockersRightBackDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text records only the code, the field and the new
                                // value, since no before-update description is built in this
                                // method.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(),"更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i = i + 1;
                            }
                            // Commits all code-based updates together once the loop has finished.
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

		#region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 获取多个属性
        /// <summary>
		/// 根据查询条件，返回所有符合的列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">条件字段名</param>
		/// <param name="values">条件字段值</param>
		/// <param name="targetField">返回的字段（只能返回一个字段）</param>
		/// <returns>包含指定字段值的数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// A null values array makes String.Join throw here, before the lookup runs.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",",values) + ")，获取列数组：" + targetField ); 
			
			string[] targetValues;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The read is audited before it runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // Returns the single targetField column of each matching row, passed
                            // back unchanged as a string array.
                            targetValues = manager.GetProperties(fieldName, values, targetField);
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
			return targetValues;
		}
		#endregion
		
		#region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField) 获取多个属性
        /// <summary>
        /// 根据查询条件，返回所有符合的列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">各个字段名及其值构成的键值对</param>
		/// <param name="targetField">返回的字段（只能返回一个字段）</param>
		/// <returns>包含指定字段值的数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Logs the rendered condition list and the target column before the lookup.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField ); 
			
			string[] targetValues;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // Same as the other GetProperties overload, but the condition is a
                            // list of key/value pairs instead of one field and a set of values.
                            targetValues = manager.GetProperties(whereParameters, targetField);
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
			return targetValues;
		}
		#endregion
		
		#region public string Add(BaseUserInfo userInfo, LockersRightBackDetailEntity entity, out string statusCode, out string statusMessage) 新增实体
        /// <summary>
        /// 新增实体
        /// </summary>
        public string Add(BaseUserInfo userInfo, LockersRightBackDetailEntity entity, out string statusCode, out string statusMessage)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：Add"); 
			
			// Starts empty and receives what AddEntity returns, which is also written into the
			// audit text as the new row's Id.
			string result = string.Empty;
        	// statusMessage gets no initial value. The method still compiles because the only path
        	// to the return assigns it inside the try, and every catch rethrows.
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
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // A single insert; no transaction is opened for it.
                            result = manager.AddEntity(entity);
							// statusCode is the enum member's name as text (OKAdd.ToString()), and
							// GetStateMessage maps that text to the message returned in
							// statusMessage.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// Audited only after the insert has succeeded.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(),"新增，Id（" + result + ")");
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
		
        #region public int Update(BaseUserInfo userInfo, LockersRightBackDetailEntity entity, out string statusCode, out string statusMessage) 更新实体
        /// <summary>
        /// 更新实体
        /// </summary>
        public int Update(BaseUserInfo userInfo, LockersRightBackDetailEntity entity, out string statusCode, out string statusMessage)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：Update"); 
			
        	// Replaced by UpdateEntity's affected-row count on success.
        	int result = 0;
			statusCode = string.Empty;
			string updateLog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Named businessDbHelper here, but it is the same business-database helper the
                    // other methods call dbHelper.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(businessDbHelper, userInfo);
                            // Built before UpdateEntity, so anything it reads from the database
                            // still holds the pre-update values.
                            updateLog = manager.GetUpdateLog(entity);
                            // One entity update with no transaction; its count is the method's
                            // return value.
                            result = manager.UpdateEntity(entity);
							// Set only after the update returns, so a failed update never reports
							// OKUpdate.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// Audit entry written after the update, combining the entity's Id with
							// the description built before it.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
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
			return result;
        }
		#endregion
		
		#region public int SetDeleted(BaseUserInfo userInfo, string id) 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Logs the id before anything is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：SetDeleted01，Id（" + id + "）"); 
			
        	int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the business call runs, so the attempt is recorded even when
                    // SetDeleted then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(),"Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // The count returned is whatever manager.SetDeleted reports for this
                            // id; no transaction is opened.
                            result = manager.SetDeleted(id);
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
		
        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 按条件置删除状态
        /// <summary>
        /// 按条件置删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// parameter.Value.ToString() throws NullReferenceException for a null value, so such a
			// call fails here before any database work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString()); 
			
        	int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The condition is written into the audit text before the business call runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(),"条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
							// The single pair is wrapped in a one-element array to reach the
							// manager's array-based SetDeleted overload.
							result = manager.SetDeleted(new KeyValuePair<string, object>[]{parameter});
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
		
		#region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters) 按条件置删除状态
        /// <summary>
        /// 按条件置删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters)); 
			
        	int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The full parameter list is rendered into the audit text before the business
                    // call runs, so failed attempts are audited too.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(),"参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // The list goes to the manager as is; how its pairs combine is decided
                            // there.
                            result = manager.SetDeleted(parameters);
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
		
        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code) 按编号置删除状态
        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Only the code is logged; the ids it maps to are never looked up in this method.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：SetDeletedByCode，Code（" + code + "）"); 
			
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
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
							// Builds the one-element condition array FieldCode = code and marks by
							// that condition directly, without resolving ids first.
							result = manager.SetDeleted(new KeyValuePair<string, object>[]{new KeyValuePair<string, object>(LockersRightBackDetailEntity.FieldCode, code)});
							// Unlike SetDeleted01, the audit entry is written after the call, so
							// only successful calls are audited.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(),"编号：" + code);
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
		
		#region public string BatchAdd(BaseUserInfo userInfo, LockersRightBackDetailEntity[] entities, out string statusCode, out string statusMessage) 批量新增
        /// <summary>
        /// 批量新增
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, LockersRightBackDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：BatchAdd"); 
			
			// Holds only the most recent AddEntity result. After the loop it is the value returned
			// for the last entity, and it stays empty if entities has no elements.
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
                            // All inserts share one transaction on the business helper; one
                            // failing insert rolls back the inserts made before it.
                            dbHelper.BeginTransaction();
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
							// A null entities array throws at the foreach, inside the try, so the
							// catch still runs its rollback.
							foreach (LockersRightBackDetailEntity entity in entities)
							{
								// Each insert overwrites result; the values returned for earlier
								// entities appear only in their audit entries.
								result = manager.AddEntity(entity);
								// One audit entry per inserted row, written on the user-center
								// connection, so these entries are not undone by a later rollback.
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(),"Id（" + result + "）");
							}
							// Set after the loop, so OKAdd is reported even for an empty array.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// Commit comes after the status fields are set; if it throws, the
							// catch rolls back and the status values are never returned.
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
		
        #region public int BatchUpdate(BaseUserInfo userInfo, LockersRightBackDetailEntity[] entities, out string statusCode, out string statusMessage) 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, LockersRightBackDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The text log records only the method name, not the entities being updated.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：BatchUpdate"); 
			
        	// Accumulates the affected counts from every UpdateEntity call.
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
                            // One transaction covers the updates of all entities in the array.
                            dbHelper.BeginTransaction();
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
							foreach (LockersRightBackDetailEntity entity in entities)
							{
								// The description for each entity is built just before its own
								// update, so it reflects that row's prior state.
								string updateLog = manager.GetUpdateLog(entity);
                                // Counts are summed; for example, four entities each updating one
                                // row give 4.
                                result += manager.UpdateEntity(entity);
								// Per-entity audit entry through the user-center helper, outside
								// the business transaction.
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(),"Id：" + entity.Id + "，" + updateLog);
							}
							// Set after all updates, so an empty array still reports OKUpdate with
							// a result of 0.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// Commits the whole batch once every update has succeeded.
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
		
		#region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids) 批量置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// A null ids array makes String.Join throw here, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",",ids)); 
			
        	int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
					// Audited with the whole id list before the business work; this entry stays
					// even if the transaction later rolls back.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(),"Id：" + String.Join(",",ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // The transaction wraps a single SetDeleted call that receives the
                            // whole array.
                            dbHelper.BeginTransaction();
                            // The count returned is what the manager reports for the whole array,
                            // not a per-id sum built here.
                            result = manager.SetDeleted(ids);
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
		
        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes) 按编号批量置删除状态
        /// <summary>
        /// 按编号批量置删除状态
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Only the codes are logged here; the resolved ids appear later in the audit entry.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName  + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",",codes)); 
			
        	int result = 0;
        	// Declared outside the try blocks and filled from the code lookup; the audit text
        	// after the commit uses it.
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
                            LockersRightBackDetailManager manager = new LockersRightBackDetailManager(dbHelper, userInfo);
                            // Codes are first translated to ids by reading FieldId for the given
                            // codes; this lookup runs before BeginTransaction, so it is not part
                            // of the transaction.
                            ids = manager.GetProperties(LockersRightBackDetailEntity.FieldCode, codes, LockersRightBackDetailEntity.FieldId);
                            // The transaction covers only the SetDeleted call that follows.
                            dbHelper.BeginTransaction();
                            // Marks rows by the resolved ids rather than by code.
                            result = manager.SetDeleted(ids);
							dbHelper.CommitTransaction();
							// The audit text lists the resolved ids, not the codes the caller
							// sent, and is written only after the commit.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(),"Id：" + String.Join(",", ids));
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
		
		/// <summary>
		/// 构造函数
		/// </summary>
         public LockersRightBackDetailService()
        {
        }
    }
}
