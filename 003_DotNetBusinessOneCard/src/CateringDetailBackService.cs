/*
 * Exposes read, update, soft-delete and add operations on the CateringDetailBack table as a WCF
 * service class, and hands each request to a CateringDetailBackManager built on a freshly opened
 * business-database helper. Each call takes the same path: it starts a debug timer, writes a text
 * log line, and opens a user-centre helper for operation-log entries and exception records. Inside
 * that it opens the business helper and runs the manager call, then closes both helpers in finally
 * blocks and ends the timer. Calls share no state beyond the three readonly fields, since each
 * call creates its own helpers and manager. The batch writes that take arrays (the name/values
 * SetProperty overloads, SetBatchProperties, SetBatchPropertiesByCode, BatchAdd, BatchUpdate,
 * BatchSetDelete and BatchSetDeleteByCodes) run their business statements in one transaction; the
 * other writes begin none.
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
    /// CateringDetailBackService
    /// 食堂详情
    /// </summary> 
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class CateringDetailBackService : MarshalByRefObject, ICateringDetailBackService, ICateringDetailBackServiceAuto
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public CateringDetailBackService()
        {
        }
        #endregion
		
		#region 获取数据表 - DataTable GetDataTable
		
        #region Fields
        /// <summary>
        /// Service label passed to every BaseLogManager entry and most text-log lines in this
        /// class, so all operation-log entries written here carry the same service name.
        /// </summary>
        private string serviceName = "CateringDetailBack";
        /// <summary>
        /// Copied from BaseSystemInfo when the instance is constructed; because the field is
        /// readonly and assigned only here, an instance keeps the connection string it started
        /// with. This connection carries only operation-log entries and exception records, never
        /// catering rows.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		/// <summary>
		/// Connection string for the database that holds the CateringDetailBack rows; every manager
		/// in this class is built on a helper opened with it.
		/// </summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion
		
		#region DataTable GetDataTable(userInfo,fieldName, values)
		/// <summary>
        /// 取得DataTable
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">取数据字段</param>
        /// <param name="values">取数据值</param>
		/// <returns>DataTable</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// Returns the rows whose fieldName column matches any of values, ordered by the
			// sort-code field. Unlike the other two overloads, this one takes no sort argument
			// from the caller. The start time captured here pairs with EndDebug before the return;
			// when an exception is rethrown, EndDebug is not reached.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join throws ArgumentNullException when values is null, so a null array fails
            // here before any connection is opened; a null userInfo fails the same way on
            // RealName.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",",values)+ ")");
            // Placeholder table carrying the entity's table name, replaced by the manager's
            // result; when the query throws, this placeholder is never returned because the
            // exception propagates.
            var dataTable = new DataTable(CateringDetailBackEntity.TableName);

            // The user-centre helper is opened first and encloses the business helper, so
            // exceptions from the business step can still be recorded through it before it closes.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);				
					// For this read, the operation-log entry is written before the query runs, so
					// the read is recorded even when the query later fails.
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
					
					// The business helper is created from the business database type, which is
					// configured separately from the user-centre type; each helper is opened with
					// its own connection string.
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// A new manager is built on each call, bound to this helper and the
							// calling user, so no manager instance is reused across service calls.
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// 返回查询结果
							dataTable = cateringDetailBackManager.GetDataTable(fieldName,values, CateringDetailBackEntity.FieldSortCode);
							// The name is set again after the query, so the returned table carries
							// CateringDetailBackEntity.TableName whatever name the manager's table
							// had.
							dataTable.TableName = CateringDetailBackEntity.TableName;
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
							// The exception is recorded through the user-centre helper and
							// rethrown; the outer catch below receives the same exception and
							// records it again.
							throw ex;
						}
						finally
						{
							// Close runs in finally, so the business connection is released
							// whether the query succeeded or threw; the using block then disposes
							// the helper.
							dbHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// Catches failures from opening the user-centre connection or writing the
					// operation-log entry, as well as exceptions rethrown by the inner block.
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			// Reached only when every step succeeded; pairs with the StartDebug call at the top to
			// time the request.
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return dataTable;
		
		}
		
        #endregion
        
        #region DataTable GetDataTable(userInfo, selectField,whereSql, sort)
        /// <summary>
        /// 取得DataTable
        /// </summary> 
        /// <param name="userInfo">操作用户</param>
        /// <param name="selectField">取数据字段</param>
        /// <param name="whereSql">取数据条件</param>
        /// <param name="sort">排序条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null,
            string whereSql = null, string sort = null)
        {
            // Returns rows filtered by a raw whereSql string and projected to selectField, with
            // every argument optional; they reach the manager unchanged, except that an empty sort
            // is replaced.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" +  selectField + "，条件：" +  whereSql + "，排序：" +  sort);
            // A null or empty sort falls back to the sort-code field: sort = "" becomes
            // CateringDetailBackEntity.FieldSortCode, while any non-empty value such as "Id DESC"
            // is passed through as given.
            if (string.IsNullOrEmpty(sort))
            {
            	sort = CateringDetailBackEntity.FieldSortCode;
            }
            var dataTable = new DataTable(CateringDetailBackEntity.TableName);

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);				
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
				
					// The business step is nested inside the user-centre try, so an exception here
					// is recorded by both catch blocks before it leaves the method.
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// 返回查询结果
							dataTable = cateringDetailBackManager.GetDataTable(selectField, whereSql, sort);
							dataTable.TableName = CateringDetailBackEntity.TableName;
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion
        
        #region DataTable GetDataTable(userInfo,parameters, selectField, sort)
        /// <summary>
        /// 取得DataTable
        /// </summary> 
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">取数据条件</param>
        /// <param name="selectField">取数据字段</param>
        /// <param name="sort">排序条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same flow as the whereSql overload, but the filter is a list of field/value pairs
            // handed to the manager. ConvertUtil.ParametersToString is used here only to render
            // that list for the text log.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" +  selectField + "，条件：" +  ConvertUtil.ParametersToString(parameters) + "，排序：" +  sort);
            // Same empty-sort default as the whereSql overload, so the manager always receives a
            // non-empty sort.
            if (string.IsNullOrEmpty(sort))
            {
            	sort = CateringDetailBackEntity.FieldSortCode;
            }
            var dataTable = new DataTable(CateringDetailBackEntity.TableName);

            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);				
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
				
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// 返回查询结果
							dataTable = cateringDetailBackManager.GetDataTable(selectField, parameters, sort);
							// The name is set again after the query, as in the other overloads, so
							// every GetDataTable result carries the same table name.
							dataTable.TableName = CateringDetailBackEntity.TableName;
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
	
        #endregion
		#endregion	
		
		#region 取得数据表(分页) - DataTable GetDataTableByPage
		
		#region DataTable GetDataTableByPage(userInfo,...)
		/// <summary>
		/// 取分页数据表
        /// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="recordCount">记录数</param>
		/// <param name="sort">排序</param>
		/// <param name="pageIndex">页索引</param>
		/// <param name="pageSize">页大小</param>
        /// <param name="selectField">取数据字段</param>
		/// <param name="whereSql">过滤条件</param>        
		/// <param name="group">分组</param>				
		/// <returns>分页数据表</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			// Pages through the table by calling DbLogic.GetDataTableByPage directly, without a
			// manager. It passes the entity table name and FieldId as the key column, together
			// with sort, page index, page size, projection, filter and grouping. Unlike
			// GetDataTable, this method does not replace an empty sort.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" +  selectField + "，条件：" +  whereSql + "，排序：" +  sort + "，页：" +  pageIndex);
			
			// The placeholder is replaced by the paged result; pageSize and group are not written
			// to the text log, only sort, filter, projection and page index.
			DataTable result = new DataTable(CateringDetailBackEntity.TableName);
			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// Only this call assigns recordCount. The compiler accepts that
							// because every path that reaches the return passes through this line,
							// and every other path leaves by throwing.
							result = DbLogic.GetDataTableByPage(dbHelper, out recordCount, CateringDetailBackEntity.TableName, CateringDetailBackEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							// The result gets the entity table name whatever name DbLogic gave it,
							// as in the GetDataTable overloads.
							result.TableName = CateringDetailBackEntity.TableName;
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		
		#endregion
		#endregion
		
		#region 获取实体 - Entity GetEntity
			
		#region CateringDetailBackEntity GetEntity(userInfo,Id)
        /// <summary>
		/// 取得实体
        /// </summary>        	
		/// <param name="userInfo">操作用户</param>
		/// <param name="id">主键</param>
		/// <returns>实体</returns>
		public CateringDetailBackEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			// Loads one entity by primary key through the manager. The result is whatever the
			// manager returns, and it is passed to the caller without a null check.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" +  id);

            // Starts as null and is overwritten only when the manager call completes.
            CateringDetailBackEntity result = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// Id is passed as a string; any conversion to the key column's type
							// happens inside the manager.
							result = cateringDetailBackManager.GetEntity(id);
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;	
		}
		
		#endregion
		
		#region CateringDetailBackEntity GetEntityByCode(userInfo,code)
		/// <summary>
		/// 取得实体
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="code">编号</param>
		/// <returns>实体</returns>
		public CateringDetailBackEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			// Counterpart of GetEntity keyed by the code column, through the manager's
			// GetEntityByCode; the operation-log entry is written before the lookup.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
			
			CateringDetailBackEntity result = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// Returns whatever the manager's code lookup yields, without a null
							// check here.
							result = cateringDetailBackManager.GetEntityByCode(code);
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		
		#endregion
		
		#region string GetIdByCode(userInfo ,code)
		/// <summary>
        /// 根据编号获取Id
        /// </summary>      
		/// <param name="userInfo">操作用户</param>
		/// <param name="code">编号</param>
		/// <returns>Id</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			// Returns the Id of the row whose code equals the given value. It calls the manager's
			// single-condition GetProperty with FieldCode = code as the condition and FieldId as
			// the target column.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
			// Declared without a value; the compiler accepts this because the only path to the
			// return assigns it inside the inner try, and every other path throws.
			string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// The condition is a single key/value pair, so only equality on
							// FieldCode is expressed; the value is passed as given, with no
							// trimming or case change.
							result = cateringDetailBackManager.GetProperty(new KeyValuePair<string, object>(CateringDetailBackEntity.FieldCode, code),CateringDetailBackEntity.FieldId);
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		
		#endregion
		
		#region string GetNameByCode(userInfo, code)
		/// <summary>
        /// 根据编号获取Name
        /// </summary>      
		/// <param name="userInfo">操作用户</param>
		/// <param name="code">编号</param>
		/// <returns>Name</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			// Same lookup as GetIdByCode but targets FieldName, so for one code the two methods
			// read different columns of the same row.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
			string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// Only the target column differs from GetIdByCode: FieldName instead
							// of FieldId.
							result = cateringDetailBackManager.GetProperty(new KeyValuePair<string, object>(CateringDetailBackEntity.FieldCode, code), CateringDetailBackEntity.FieldName);
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		
		#endregion
		
		#region string GetNameById(userInfo,Id)
		/// <summary>
        /// 根据ID获取Name
        /// </summary>      
		/// <param name="userInfo">操作用户</param>
		/// <param name="Id">主键</param>
		/// <returns>Name</returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			// Id-keyed counterpart of GetNameByCode: the condition is FieldId = Id and the target
			// is FieldName.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
			string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// The Id string goes into the condition pair unchanged, as in
							// GetProperty by id below.
							result = cateringDetailBackManager.GetProperty(new KeyValuePair<string, object>(CateringDetailBackEntity.FieldId, Id), CateringDetailBackEntity.FieldName);
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		
		#endregion
		#endregion

		#region 取得属性值 - string GetProperty
			
		#region string GetProperty(userInfo, id, targetField)
        /// <summary>
		/// 根据主键取属性列值
        /// </summary>      
		/// <param name="userInfo">操作用户</param>
		/// <param name="id">主键</param>
		/// <param name="targetField">希望获取的列名</param>
		/// <returns>属性</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			// Reads the single column named by targetField from the row with the given Id.
			// targetField reaches the manager unchanged, so it has to be a column name of this
			// table.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

			string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// Builds the FieldId = id condition and delegates to the same manager
							// GetProperty that the Code and Name lookups use.
							result = cateringDetailBackManager.GetProperty(new KeyValuePair<string, object>(CateringDetailBackEntity.FieldId, id), targetField);
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		
		#endregion
        
        #region string GetProperty(userInfo, parameter, targetField)
        /// <summary>
        /// 取得属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">列名</param>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads targetField from the row matching one field/value condition, of which the Id,
            // Code and Name lookups above are fixed cases.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the condition value is
            // null, so a null value fails while the text log is written, before any connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							result = cateringDetailBackManager.GetProperty(parameter, targetField);
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
        }
        #endregion
        
        #region string GetProperty(userInfo, parameters, targetField)
        /// <summary>
        /// 取得属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">列名</param>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Same as the single-condition form but with a list of conditions, which the manager
            // combines into one query; ConvertUtil renders the list only for the text log.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							result = cateringDetailBackManager.GetProperty(parameters, targetField);
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
        }
        #endregion
        
		#endregion
		
		#region 设置属性 - int SetProperty

		#region int SetProperty(userInfo, id, parameters)
		/// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="id">主键</param>
		/// <param name="parameters">参数</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			// Writes the field/value pairs in parameters to the row with the given Id and returns
			// the manager's affected-row count. No transaction is begun here, so this method does
			// not group the update with anything else.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

			int result = 0;			
			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// For writes, the operation-log entry comes after the change. A failed update
					// therefore leaves no operation-log entry, only the exception record.
					dbHelperUserCenter.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{					
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);						
							// The update log is built before SetProperty runs, while the row still
							// holds its old values.
							var updateLog = cateringDetailBackManager.GetUpdateLog(id, parameters);
							result = cateringDetailBackManager.SetProperty(id, parameters);
							// The entry combines the Id with the update log built before the
							// change.
							BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion
		
		#region int SetProperty(userInfo,whereParameter,parameters)
		/// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="whereParameter">条件</param>
		/// <param name="parameters">参数</param>
		/// <returns>影响记录数</returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			// Resolves one Id from a single condition and updates only that row. GetProperty
			// returns a single string, so when several rows match, only that one Id is changed;
			// the list overload below updates every match.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			
			int result = 0;			
			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// 获取主键值
							var id = cateringDetailBackManager.GetProperty(whereParameter, CateringDetailBackEntity.FieldId);																
							// Whatever GetProperty returned for the condition, including its
							// result when nothing matches, is passed unchanged to GetUpdateLog and
							// SetProperty.
							var updateLog = cateringDetailBackManager.GetUpdateLog(id, parameters);
							result = cateringDetailBackManager.SetProperty(id, parameters);
							BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion
		
		#region int SetProperty(userInfo,whereParameters, parameters)
		/// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="whereParameters">条件</param>
		/// <param name="parameters">参数</param>
		/// <returns>影响记录数</returns>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			// Updates every row matching the condition list. It fetches all matching Ids, then
			// updates and logs them one at a time, summing the affected counts; three matching Ids
			// that each report 1 return 3.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			
			int result = 0;			
			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// 获取 Id
							var ids = cateringDetailBackManager.GetProperties(whereParameters, CateringDetailBackEntity.FieldId);
							// No transaction is begun. If the update for a later Id throws, this
							// method does not undo the Ids already updated. An empty Id array
							// leaves result at 0 and writes no operation-log entry.
							foreach (var id in ids)
							{
								var updateLog = cateringDetailBackManager.GetUpdateLog(id, parameters);
								// += accumulates the per-Id counts, so the return value is the
								// total over all matched rows rather than the last count.
								result += cateringDetailBackManager.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region int SetProperty(userInfo, name, values, parameter)
		/// <summary>
		/// 批量设置属性
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="name">字段名</param>
		/// <param name="values">字段值</param>
		/// <param name="parameter">参数</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			// Finds the Ids of rows whose column name holds any of values, then applies the single
			// field/value pair to each inside one business transaction. The result is the sum of
			// the per-row counts.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join throws ArgumentNullException when values is null, so a null array fails
            // here, before any transaction exists.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

			var result = 0;
			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// Begun before the Id lookup, so the lookup and every update share one
							// transaction. The commit runs only after every Id has been updated.
							dbHelper.BeginTransaction();
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// 获取 Id
							var ids = cateringDetailBackManager.GetProperties(name, values, CateringDetailBackEntity.FieldId);
							foreach (var id in ids)
							{
								// The update log for each Id is built just before that Id's
								// update, so it reflects the row before this batch touched it.
								var updateLog = cateringDetailBackManager.GetUpdateLog(id, parameter);
								result += cateringDetailBackManager.SetProperty(id, parameter);
								// The operation-log entry goes through the user-centre helper,
								// which is not part of the business transaction, so the rollback
								// below does not remove entries already written for earlier Ids.
								BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Rollback precedes the exception record, so the business changes are
							// undone even if recording the exception throws.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion
		
		#region int SetProperty(userInfo, name, values, parameters)
		/// <summary>
		/// 批量设置属性
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="name">字段名</param>
		/// <param name="values">字段值</param>
		/// <param name="parameters">参数</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			// Like the previous overload but applies a list of field/value pairs, and it skips the
			// Id lookup when the filter column is the key itself.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			var result = 0;
			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// Begun before the Id decision, so both the lookup (when one runs) and
							// every update fall inside the transaction.
							dbHelper.BeginTransaction();
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// 获取 Id
							string[] ids = null;
							// When name is "id" in any letter case, values are taken as Ids and
							// converted to strings directly; otherwise the manager looks up
							// matching Ids. For example, name = "ID" with values {5, 9} gives ids
							// {"5", "9"}, while name = "Code" queries the table; a null value
							// becomes a null Id. A null name throws here, and that exception
							// reaches the rollback.
							if (name.ToLower() != "id")
								ids = cateringDetailBackManager.GetProperties(name, values, CateringDetailBackEntity.FieldId);
							else
								ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
							// Each Id gets its own update log, update and operation-log entry, in
							// array order.
							foreach (var id in ids)
							{
								var updateLog = cateringDetailBackManager.GetUpdateLog(id, parameters);
								result += cateringDetailBackManager.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
							// Committed only after the loop completes, so either every listed Id
							// is updated or the rollback undoes them all.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion
		
		#region int SetBatchProperties(userInfo, ids, updateField, updateValues)
		/// <summary>
		/// 批量设置属性
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="ids">Ids</param>
		/// <param name="updateField">更新字段</param>
		/// <param name="updateValues">更新值</param>
        /// <returns>影响行数</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{		 
			// Pairs ids with updateValues by position and sets updateField on each row to its
			// matching value, all in one transaction. For example, ids {"a","b"} with updateValues
			// {"1","2"} set row a to "1" and row b to "2"; the result sums the per-row counts.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo,MethodBase.GetCurrentMethod());							
            // Both arrays go through string.Join, so either one being null fails here before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in ("  + string.Join(",", ids) + "），对应更新（列"  +  updateField + "的值 " + string.Join(",", updateValues) + "）");

			int result = 0;			
			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					// A start entry is written to the operation log before any row changes; one
					// entry per updated Id follows inside the loop.
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
					
					using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var manager = new CateringDetailBackManager(dbHelper, userInfo);
							// 检查源标识与目标标识是否对应
							if (ids.Length != updateValues.Length)
							{
								// A length mismatch stops the call before the transaction begins,
								// so no row is touched: three ids with two values is refused.
								var ex = new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
								throw ex;
							}
							// Begun only after the length check passes. Every row update runs
							// inside it, and an exception from any single row undoes the whole
							// batch.
							dbHelper.BeginTransaction();
							// 批量的设置更新的键数组的标识数组中对应的标识的行的更新字段值
							int i = 0;
							foreach (var key in ids)
							{
								// i advances with the foreach, so updateValues[i] is always the
								// value at the same position as key.
								var updateLog = manager.GetUpdateLog(key, new KeyValuePair<string, object>(updateField, updateValues[i]));
								result += manager.SetProperty(key, new KeyValuePair<string, object>(updateField, updateValues[i]));                                                        
								BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + key + ")：" + updateLog);
								i++;
							}
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}		
		#endregion		
		
		#region int SetBatchPropertiesByCode(userInfo, codes, updateField, updateValues)
		/// <summary>
		/// 按编号批量设置属性
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="codes">编号们</param>
		/// <param name="updateField">更新字段</param>
		/// <param name="updateValues">更新值</param>
		/// <returns>影响行数</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{		 
			// Pairs codes with values by position like SetBatchProperties, but each row is found
			// by code through the manager's condition-based SetProperty. No Id is resolved and no
			// before/after update log is built.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());							
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in ("  + string.Join(",",codes) + "），对应更新（列"  +  updateField + "的值 "  + string.Join(",", updateValues) + "）");

			int result = 0;			
			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var manager = new CateringDetailBackManager(dbHelper, userInfo);						
							// No length check precedes this transaction. If updateValues is
							// shorter than codes, updateValues[i] throws IndexOutOfRangeException
							// partway and the catch rolls back the earlier updates; extra values
							// are ignored.
							dbHelper.BeginTransaction();
							var i = 0;
							foreach (var key in codes)
							{
								// The condition is FieldCode = key, so every row sharing that code
								// receives the value, and their count is added to result.
								result += manager.SetProperty(new KeyValuePair<string, object>(CateringDetailBackEntity.FieldCode, key), new KeyValuePair<string, object>(updateField, updateValues[i]) );   
								// The entry records the code, the field and the new value, not a
								// comparison with the old one.
								BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + key + ")，字段（" + updateField + "）："+ updateValues[i]); 
								i ++;
							}
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion
		
		#endregion
		
		#region 取得属性值组 - string[] GetProperties

		#region string[] GetProperties(userInfo,fieldName, values, targetField)
        /// <summary>
		/// 根据键值取得属性值数组
        /// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="fieldName">取数据字段</param>
		/// <param name="values">取数据值</param>
		/// <param name="targetField">目标属性</param>
		/// <returns>属性数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			// Returns the targetField value of every row whose fieldName is one of values, as the
			// string array the manager builds. The SetProperty overload that takes a field name
			// and value array resolves Ids with the same manager method.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array fails in string.Join here, before either connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",",values)+ ")，获取列数组：" +  targetField);
			string[] result;					
			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// Delegates directly to the manager; the order of the returned values
							// is the manager's, not the order of values.
							result = cateringDetailBackManager.GetProperties(fieldName, values, targetField);                                            
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		
		#endregion
			
		#region string[] GetProperties(userInfo,whereParameters, targetField)
		/// <summary>
		/// 根据键值取得属性值数组
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="whereParameters">条件</param>
		/// <param name="targetField">目标属性</param>
		/// <returns>属性数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			// Condition-list form of GetProperties, matching the list SetProperty overload that
			// uses it to find every Id to update.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" +  ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			string[] result;					
			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							result = cateringDetailBackManager.GetProperties(whereParameters, targetField);                                            
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion
		
		#endregion
        
        #region 设置数据(增、删、改) - string Add ...
		#region string Add(userInfo, entity, out statusCode, out statusMessage)		
		/// <summary>
        /// 增加 CateringDetailBackEntity
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="entity">增加实体</param>
		/// <param name="statusCode">状态码</param>
		/// <param name="statusMessage">状态信息</param>
        /// <returns>主键</returns>
		public string Add(BaseUserInfo userInfo, CateringDetailBackEntity entity, out string statusCode, out string statusMessage)
        {
        	// Inserts one entity through AddEntity and returns the key the manager produces. It
        	// sets statusCode to OKAdd and statusMessage to the manager's text for that code.
        	// statusMessage gets no early value; the compiler allows this because every returning
        	// path assigns it after AddEntity, and other paths throw.
        	var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

        	var result = string.Empty;
        	// statusCode is assigned up front, but its value is not returned when an exception
        	// leaves the method.
        	statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);						

							result = cateringDetailBackManager.AddEntity(entity);
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = cateringDetailBackManager.GetStateMessage(statusCode);

							// Logged after the insert, so the entry carries the new key; a failed
							// insert leaves only the exception record.
							BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}        
		#endregion		
		#region int Update(userInfo,entity,out statusCode,out statusMessage)		
		/// <summary>
        /// 更新 CateringDetailBackEntity
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="entity">更新实体</param>
        /// <param name="statusCode">状态码</param>
		/// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
		public int Update(BaseUserInfo userInfo, CateringDetailBackEntity entity, out string statusCode, out string statusMessage)
        {
        	// Updates a whole entity. The update log is taken before UpdateEntity writes it, and
        	// the returned count comes straight from UpdateEntity. statusCode becomes OKUpdate on
        	// every completed call, including one where the count is 0.
        	var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

			var result = 0;
            statusCode = string.Empty;
            var updateLog = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);

							// Must precede UpdateEntity so the log is built while the stored row
							// still has its old values.
							updateLog = cateringDetailBackManager.GetUpdateLog(entity);
							result = cateringDetailBackManager.UpdateEntity(entity);
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = cateringDetailBackManager.GetStateMessage(statusCode);

							// The entry pairs the entity's Id with the change log built before the
							// update.
							BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}        
		#endregion
		
		#region int SetDeleted(userInfo, id)
		/// <summary>
        /// 设置为删除状态
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="id">主键</param>
        /// <returns>影响记录数</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			// Passes the Id and false to the manager's SetDeleted and returns its affected count.
			// Here the operation-log entry is written before the manager call, so it appears even
			// when that call fails.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
			int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
					
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// Called outside any transaction; the flag's meaning is defined by the
							// manager.
							result = cateringDetailBackManager.SetDeleted(id, false);
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion
		
		#region int SetDeleted(userInfo,parameter)
		/// <summary>
        /// 设置为删除状态
        /// </summary> 
		/// <param name="userInfo">操作用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响记录数</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			// Single-condition form: the pair is wrapped in a one-element array for the manager. A
			// null Value throws in the text-log line before any connection opens.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					// Logged before the manager call, with the condition rendered as key=value.
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
					
					using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// Unlike the Id and list forms, this call passes no false argument and
							// uses the manager overload that takes only the condition array.
							result = cateringDetailBackManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion
		
		#region int SetDeleted(userInfo, parameters)
		/// <summary>
        /// 设置为删除状态
        /// </summary> 
		/// <param name="userInfo">操作用户</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响记录数</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			// Condition-list form: the list and false are passed to the manager, and the
			// operation-log entry with the rendered list is written first.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
			int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
					
					using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							result = cateringDetailBackManager.SetDeleted(parameters, false);
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion
		
		#region int SetDeletedByCode(userInfo, code)
		/// <summary>
        /// 设置为删除状态
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>影响记录数</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			// Builds the one-element condition FieldCode = code and passes it to the manager.
			// Unlike SetDeleted by Id, the operation-log entry is written only after the manager
			// call returns, so a failed call leaves none.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
			int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
									
					using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// Uses the same condition-array overload as the single-pair
							// SetDeleted, with the code pair fixed.
							result = cateringDetailBackManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(CateringDetailBackEntity.FieldCode, code) });
							BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
						}
						catch (Exception ex)
						{
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion		
		#region string BatchAdd(userInfo, entities, out statusCode, out statusMessage)		
		/// <summary>
        /// 批量增加 
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="entities">批量增加实体</param>
		/// <param name="statusCode">状态码</param>
		/// <param name="statusMessage">状态信息</param>
        /// <returns>最后新增的主键</returns>
		public string BatchAdd(BaseUserInfo userInfo, CateringDetailBackEntity[] entities, out string statusCode, out string statusMessage)
        {
        	// Inserts each entity in order inside one transaction and returns the key of the last
        	// one added. With an empty array no insert runs, result stays an empty string, and the
        	// status still becomes OKAdd.
        	var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

        	var result = string.Empty;
        	statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// Begun before the loop, so a failure on any entity rolls back the
							// entities inserted before it.
							dbHelper.BeginTransaction();
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							foreach (var entity in entities)
							{
								// result is overwritten on each pass, so earlier keys appear only
								// in the per-entity operation-log entries.
								result = cateringDetailBackManager.AddEntity(entity);
								BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
							}
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = cateringDetailBackManager.GetStateMessage(statusCode);
							// Commit follows the status assignment, so a commit failure still
							// reaches the catch and rolls back, and the method exits by throwing.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}       
		#endregion
		#region int BatchUpdate(userInfo, entities, out statusCode, out statusMessage)		
		/// <summary>
        /// 批量更新 
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">批量更新实体</param>
        /// <param name="statusCode">状态码</param>
		/// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
		public int BatchUpdate(BaseUserInfo userInfo, CateringDetailBackEntity[] entities, out string statusCode, out string statusMessage)
        {
        	// Updates each entity inside one transaction and sums the UpdateEntity counts: two
        	// entities that each update one row return 2. Each entity's update log is built right
        	// before its own update.
        	var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

			var result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// Begun before the loop, so a failure on any entity rolls back the
							// updates made before it.
							dbHelper.BeginTransaction();
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							foreach (var entity in entities)
							{
								var log = cateringDetailBackManager.GetUpdateLog(entity);
								result += cateringDetailBackManager.UpdateEntity(entity);
								// One entry per entity, written outside the business transaction
								// through the user-centre helper.
								BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
							}
							// The status is set only after the whole loop succeeds, and it reads
							// OKUpdate even when the summed count is 0.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = cateringDetailBackManager.GetStateMessage(statusCode);
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion
		
		#region int BatchSetDelete(userInfo, ids)
		/// <summary>
        /// 批量设置删除状态 
        /// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="ids">批量的记录主键</param>
        /// <returns>影响记录数</returns>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			// Passes the whole Id array to the manager's SetDeleted in a single call inside a
			// transaction. The operation-log entry listing the Ids is written before the
			// transaction begins, so it appears even when the delete fails.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array fails in string.Join here, before either connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",",ids));            
			int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
					
					using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);
							// The transaction starts after the manager is built and covers only
							// the SetDeleted call.
							dbHelper.BeginTransaction();
							result = cateringDetailBackManager.SetDeleted(ids, false);
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion
		
		#region int BatchSetDeleteByCodes(userInfo, codes)
		/// <summary>
        /// 批量设置删除状态 
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">批量的记录编号们</param>
        /// <returns>影响记录数</returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			// Converts codes to Ids with GetProperties on FieldCode, then passes those Ids to
			// SetDeleted inside a transaction. The lookup runs before BeginTransaction, so it is
			// not part of the transaction.
			var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",",codes));
			int result = 0;
			// Declared outside the using blocks but assigned only inside, by the code lookup.
			string[] ids = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperUserCenter.Open(UserCenterDbConnection);								
					using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							var cateringDetailBackManager = new CateringDetailBackManager(dbHelper, userInfo);    
							// 根据编号Code获取数据主键值Id
							ids = cateringDetailBackManager.GetProperties(CateringDetailBackEntity.FieldCode, codes, CateringDetailBackEntity.FieldId);
							dbHelper.BeginTransaction();
							result = cateringDetailBackManager.SetDeleted(ids, false);
							dbHelper.CommitTransaction();
							// Logged after the commit, so the entry lists the Ids resolved from
							// the codes rather than the codes; a failed commit writes no entry.
							BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							// 捕获操作异常
							BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperUserCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion
		#endregion
    }
}
