/*
 * Serves the consumption-record table in the business database: each public method reads, updates,
 * inserts or flags records through a tYunPosComsumeManager bound to a business connection opened
 * for that call. Every method follows the same path: start a debug timer, write a text log line,
 * open the user-center connection, open the business connection inside it, run the manager or
 * DbLogic call, then close the business connection before the user-center one. The user-center
 * connection carries only audit entries through BaseLogManager and exception records through
 * BaseExceptionManager. Record data is read and written only on the business connection.
 * SetProperty04 and 05, both batch property setters and the four batch methods wrap their work in
 * a business transaction, committed after the work and rolled back when an exception is caught.
 * The other writes run without one, and calls share no state beyond the fields set at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 一卡通消费记录服务
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]//出错时返回详细信息
	public class tYunPosComsumeService : MarshalByRefObject, ItYunPosComsumeService, ItYunPosComsumeServiceAuto
	{
		/// <summary>
		/// 服务名称
		/// </summary>
		private string serviceName = "tYunPosComsume";
		
		/// <summary>
		/// 用户中心数据库连接
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		
		/// <summary>
		/// 业务数据库连接
		/// </summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

		#region public DataTable GetDataTable(string fieldName, string[] values) 按指定条件取数据表
		/// <summary>
		/// 按指定条件取数据表
		/// </summary>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// StartDebug returns a start value that EndDebug takes at the end. EndDebug is reached
			// only after both using blocks finish normally, so a call that throws records a start
			// but no end.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			// The text log line is written before any connection opens, so it also appears for
			// calls that later fail. userInfo and values must be non-null: String.Join throws
			// ArgumentNullException on a null array, and reading RealName from a null userInfo
			// throws, both before any database work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");

			// dt starts as an empty table with the entity's table name. The manager's result
			// replaces it on success, and on failure the rethrown exception leaves the method
			// before dt is returned.
			DataTable dt = new DataTable(tYunPosComsumeEntity.TableName);
			// The user-center helper is built from the user-center database type, and the using
			// block disposes it even if Open or the nested business work throws.
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// The user-center connection is opened first because the audit entry below and
					// every exception record in the catch blocks are written through it.
					dbHelper.Open(UserCenterDbConnection);
					// The read is audited before the query runs, so an entry exists even when the
					// business query then throws.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"获取数据表01",MethodBase.GetCurrentMethod());
					
					// The business helper is nested inside the user-center block. That way a
					// failure in it can still be recorded on the open user-center connection, and
					// the business connection is always closed before the user-center one.
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							// The manager is bound to this call's business helper and user, so its
							// reads run on the connection opened just above.
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// As the log line spells it out, the condition is fieldName in
							// (values), ordered by the entity's sort-code field. For example,
							// fieldName Code with values {"A1","A2"} asks for the rows holding
							// those two codes.
							dt = tYunPosComsumeManager.GetDataTable(fieldName, values,tYunPosComsumeEntity.FieldSortCode);
							// Serializing a DataTable needs a table name, so the returned table is
							// renamed to the entity's table name before it leaves the service. A
							// null table from the manager would throw at this assignment.
							dt.TableName = tYunPosComsumeEntity.TableName;
						}
						catch (Exception ex)
						{
							// Errors from the business work are recorded on the user-center
							// connection, which is still open here, and then thrown on to the
							// outer catch and the caller.
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							// Closing in this finally, ahead of the user-center finally, releases
							// the business connection on both the success and the failure path.
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// This catch receives failures from opening the user-center connection or
					// writing the audit entry, and also the exceptions rethrown by the inner
					// catch.
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					// The user-center connection is closed last, after every audit and exception
					// write that depends on it.
					dbHelper.Close();
				}
			}

			// EndDebug pairs with the start value from StartDebug and runs only when no exception
			// escaped the blocks above.
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return dt;
		}
		#endregion
		
		
		#region public DataTable GetDataTable(string selectField, string whereSql, string sort) 按条件取数据表
		/// <summary>
		/// 按条件取数据表
		/// </summary>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			// selectField, whereSql and sort may each be null. They are joined into the log line
			// exactly as received, before any defaulting.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField  + "，条件：" + whereSql + "，排序：" + sort);

			// A null or empty sort is replaced by the entity's sort-code field, so the manager
			// never receives an empty sort from this overload. For example, sort "" becomes
			// FieldSortCode, while sort "Id desc" is passed unchanged.
			if (String.IsNullOrEmpty(sort))
			{
				sort = tYunPosComsumeEntity.FieldSortCode;
			}
			
			// Same starting table as the first overload; it is only returned after the manager's
			// result has replaced it.
			DataTable dt = new DataTable(tYunPosComsumeEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// Audited before the query, like the other reads, so failed reads still leave
					// an audit entry.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"获取数据表02",MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// selectField picks the columns and whereSql is handed to the manager
							// as a condition string; null values reach the manager unchanged.
							dt = tYunPosComsumeManager.GetDataTable(selectField, whereSql,sort);
							// Renamed for the same serialization reason as in the first overload,
							// whatever name the manager's table carried.
							dt.TableName = tYunPosComsumeEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return dt;
		}
		#endregion
	
		#region public DataTable GetDataTable(List<KeyValuePair<string, object>> parameters, string selectField = null,string sort = null) 按条件取数据表
		/// <summary>
		/// 按条件取数据表
		/// </summary>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			// ConvertUtil.ParametersToString renders the condition pairs only for this log line;
			// the query receives the list itself.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField  + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

			// Same empty-sort fallback as the whereSql overload, applied before any connection
			// opens.
			if (String.IsNullOrEmpty(sort))
			{
				sort = tYunPosComsumeEntity.FieldSortCode;
			}
			
			DataTable dt = new DataTable(tYunPosComsumeEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// The audit entry for this overload is written before the business connection
					// opens.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"获取数据表03",MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// The manager takes selectField before parameters, the reverse of this
							// method's own order, so a change to either signature must keep the
							// two matched.
							dt = tYunPosComsumeManager.GetDataTable(selectField, parameters,sort);
							// Renamed to the entity's table name, as in the other table reads.
							dt.TableName = tYunPosComsumeEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return dt;
		}
		#endregion

		#region public DataTable GetDataTableByPage(out int recordCount, string sort, int pageIndex, int pageSize, string selectField, string whereSql, string group) 取分页数据表
		/// <summary>
		/// 根据查询条件分页取数据（服务端分页）
		/// </summary>
		/// <param name="userInfo">登录用户信息</param>
		/// <param name="recordCount">返回记录总数</param>
		/// <param name="sort">排序字段</param>
		/// <param name="pageIndex">当前页码</param>
		/// <param name="pageSize">显示行数</param>
		/// <param name="selectField">选择字段</param>
		/// <param name="whereSql">查询条件</param>
		/// <param name="group">分组统计字句</param>
		/// <returns>分页数据表</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			// Unlike the two overloads above, sort is not defaulted here: an empty or null sort is
			// passed to paging as given.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField  + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

			DataTable dt = new DataTable(tYunPosComsumeEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// The paged read is audited before the business connection opens.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"取分页数据表01",MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							// Paging is done by DbLogic, not the manager. It gets the table name,
							// FieldId as the key column, the sort, page index and size, and the
							// optional select, where and group clauses, and fills recordCount with
							// the total row count. recordCount is assigned only on this line, yet
							// the method compiles because every catch rethrows, so no normal
							// return can skip it.
							dt = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, tYunPosComsumeEntity.TableName, tYunPosComsumeEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							// The paged table is renamed like the full-table reads so it
							// serializes under the entity's table name.
							dt.TableName = tYunPosComsumeEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return dt;
		}
		#endregion

		#region 实体
		#region public tYunPosComsumeEntity GetEntity(string id) 按主键取实体
		/// <summary>
		/// 按主键取实体
		/// </summary>
		public tYunPosComsumeEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

			// Holds the manager's result; the variable shares its name with the entity type, and
			// static members such as the field names are still reached through the type.
			tYunPosComsumeEntity tYunPosComsumeEntity = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// The single-entity read is audited before the lookup runs.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"取实体01",MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// The entity comes from a lookup by primary key and is returned as the
							// manager gives it, so whatever the manager returns for an unknown id
							// reaches the caller unchanged.
							tYunPosComsumeEntity = tYunPosComsumeManager.GetEntity(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return tYunPosComsumeEntity;
		}
		#endregion
		
		#region public tYunPosComsumeEntity GetEntityByCode(string code) 根据Code获得实体信息
		/// <summary>
		/// 根据Code获得实体信息
		/// </summary>
		/// <param name="userInfo">登录用户信息</param>
		/// <param name="code">项目编号</param>
		/// <returns>实体</returns>
		public tYunPosComsumeEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

			tYunPosComsumeEntity tYunPosComsumeEntity = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// The by-code read is audited before the lookup runs, like the by-id read.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"按编号取实体",MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// Same flow as GetEntity, but the row is found through the code field
							// instead of the primary key.
							tYunPosComsumeEntity = tYunPosComsumeManager.GetEntityByCode(code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用

			return tYunPosComsumeEntity;
		}
		#endregion
		#endregion
		
		#region 获取字段
		#region public string GetIdByCode(string code) 根据Code获得主键 Id
		/// <summary>
		/// 根据Code获得主键 Id
		/// </summary>
		/// <param name="userInfo">登录用户信息</param>
		/// <param name="code">项目编号</param>
		/// <returns>主键 Id</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

			// result is not initialized. It still counts as definitely assigned at the return
			// because every catch rethrows; if a catch stopped rethrowing, this method would no
			// longer compile.
			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"按Id取编号",MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// Reads the FieldId column of the row whose FieldCode equals code. For
							// example, code "C01" returns that row's Id as a string.
							result = tYunPosComsumeManager.GetProperty(new KeyValuePair<string, object>(tYunPosComsumeEntity.FieldCode,code), tYunPosComsumeEntity.FieldId);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用

			return result;
		}
		#endregion
		
		#region public string GetNameByCode(string code) 根据Code获得项目名称 Name
		/// <summary>
		/// 根据Code获得项目名称 Name
		/// </summary>
		/// <param name="userInfo">登录用户信息</param>
		/// <param name="code">项目编号</param>
		/// <returns>项目名称 Name</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

			// Left unassigned for the same reason as in GetIdByCode: every path that reaches the
			// return goes through the manager call.
			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"按Id取Name",MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// Same condition as GetIdByCode, on FieldCode equal to code, but the
							// column read back is FieldName.
							result = tYunPosComsumeManager.GetProperty(new KeyValuePair<string, object>(tYunPosComsumeEntity.FieldCode,code), tYunPosComsumeEntity.FieldName);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用

			return result;
		}
		#endregion
		
		#region public string GetNameById(string Id) 根据Id获得Name
		/// <summary>
		/// 根据Id获得Name
		/// </summary>
		/// <param name="userInfo">登录用户信息</param>
		/// <param name="Id">主键</param>
		/// <returns>项目名称 Name</returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"按Id取Name",MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// Here the condition column is FieldId, so Id is matched against the
							// primary key and the FieldName column of that row is returned.
							result = tYunPosComsumeManager.GetProperty(new KeyValuePair<string, object>(tYunPosComsumeEntity.FieldId,Id), tYunPosComsumeEntity.FieldName);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用

			return result;
		}
		#endregion


		#region public string GetProperty(string id, string targetField) 获取属性
		/// <summary>
		/// 获取属性
		/// </summary>
		/// <param name="id">主键</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>属性</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

			// Assigned only by the manager call below; the rethrowing catches let the compiler
			// accept the return.
			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"获取属性01",MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// The condition is fixed to the primary key, while targetField is a
							// column name supplied by the caller and passed to the manager
							// unchanged.
							result = tYunPosComsumeManager.GetProperty(new KeyValuePair<string, object>(tYunPosComsumeEntity.FieldId, id), targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion

		#region public string GetProperty(KeyValuePair parameter, string targetField) 获取属性
		/// <summary>
		/// 获取列的集合
		/// </summary>
		/// <param name="parameter">条件</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>一个属性值</returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			// ToString is called on parameter.Value for this log line, so a null Value throws
			// NullReferenceException before either connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"获取属性02",MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// The single pair is used as the condition exactly as given, and one
							// value of targetField comes back.
							result = tYunPosComsumeManager.GetProperty(parameter, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion

		#region public string GetProperty(List<KeyValuePair<string, object>> parameters, string targetField) 获取属性
		/// <summary>
		/// 获取列的集合
		/// </summary>
		/// <param name="parameters">条件集合（这里是 and方式）</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>一个属性值</returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			// The condition list is rendered by ParametersToString only for the log; the manager
			// gets the list itself.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"获取属性03",MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// Per this method's own doc the pairs are combined with and, and a
							// single targetField value is returned.
							result = tYunPosComsumeManager.GetProperty(parameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion
		
		#endregion

		#region 设置属性
		#region public int SetProperty(string id, List<KeyValuePair<string, object>> parameters) 设置属性
		/// <summary>
		/// 设置属性
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

			// Starts at 0 and is replaced by the affected-row count that the manager's SetProperty
			// reports.
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Unlike the reads, no audit entry is written when the connection opens. The
					// entry comes only after the update returns without throwing.
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							// No transaction is begun in this overload; the update runs on the
							// business connection as a single call.
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// The update log is built before SetProperty, so anything it reads
							// from the row reflects the values as they were before this change.
							string log = tYunPosComsumeManager.GetUpdateLog(id, parameters);
							result = tYunPosComsumeManager.SetProperty(id, parameters);
							// The audit text combines the id with the prepared log, and it is
							// written only when the update did not throw.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"设置属性01",MethodBase.GetCurrentMethod(),"更新 (Id:" + id + ")：" + log);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion
		
		#region public int SetProperty(KeyValuePair whereParameter, List<KeyValuePair<string, object>> parameters) 设置列表属性根据KeyValuePair
		/// <summary>
		/// 设置列表属性
		/// </summary>
		/// <param name="whereParameter">条件</param>
		/// <param name="parameters">属性列表</param>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			// ParametersToString is used both with a single pair, for the condition, and with the
			// list, for the new values.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// The where pair is first resolved to one primary key through
							// GetProperty. That id then drives both the update log and the update,
							// so the change is made by id rather than by the original condition.
							string id = tYunPosComsumeManager.GetProperty(whereParameter, tYunPosComsumeEntity.FieldId);
							string log = tYunPosComsumeManager.GetUpdateLog(id, parameters);
							result = tYunPosComsumeManager.SetProperty(id, parameters);
							// Audited after the update with the resolved id, so a failed lookup or
							// update leaves no audit entry.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"设置属性02",MethodBase.GetCurrentMethod(),"更新(Id:" + id + ")：" + log);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion
		
		#region public int SetProperty(List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 设置列表属性根据条件集合
		/// <summary>
		/// 设置列表属性
		/// </summary>
		/// <param name="whereParameters">条件</param>
		/// <param name="parameters">属性列表</param>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							// No transaction is begun here, unlike SetProperty04 and 05, so each
							// id's update runs as its own call.
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// All ids that match the where pairs are fetched first, then each one
							// is updated in turn. result adds up the per-id counts: three matching
							// ids each reporting 1 give 3, and no match gives 0.
							string[] ids = tYunPosComsumeManager.GetProperties(whereParameters, tYunPosComsumeEntity.FieldId);
							foreach (var id in ids)
							{
								// Each id's log is built just before that id's update, so it
								// reflects the row as it stood before the change.
								string log = tYunPosComsumeManager.GetUpdateLog(id, parameters);
								result += tYunPosComsumeManager.SetProperty(id, parameters);
								// One audit entry is written per id, right after that id's update
								// succeeds.
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"设置属性03",MethodBase.GetCurrentMethod(),"更新(id:" + id + ")：" + log);
							}
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion
		
		#region public int SetProperty(string name, object[] values, KeyValuePair<string, object> parameter) 设置属性
		/// <summary>
		/// 设置属性 以字段名获取主键值
		/// </summary>
		/// <param name="name">字段名</param>
		/// <param name="values">字段值</param>
		/// <param name="parameter">设置属性</param>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			// values must be non-null for String.Join. name and values appear here only as log
			// text; the lookup below uses them again.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" +  String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);

							// The transaction begins before the id lookup, so the lookup and every
							// update run inside it and are committed together after the loop.
							dbHelperBusiness.BeginTransaction();//事务开始

							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// name is used as the condition column and values as its accepted
							// values; the matching rows' FieldId values become the ids to update.
							string[] ids = tYunPosComsumeManager.GetProperties(name, values, tYunPosComsumeEntity.FieldId);
							foreach (var id in ids)
							{
								// This overload applies a single pair, and the log for each id is
								// built from that same pair before it is written.
								string log = tYunPosComsumeManager.GetUpdateLog(id, parameter);
								// result adds up the counts; for example, two matched ids each
								// reporting 1 give 2.
								result += tYunPosComsumeManager.SetProperty(id, parameter);
								// Audit entries go through the user-center helper, a separate
								// connection from the business transaction. Entries already
								// written for earlier ids are therefore not removed when the
								// business changes roll back.
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"设置属性04",MethodBase.GetCurrentMethod(),"更新(id:" + id + ")：" + log);
							}

							// Committed only after every id has been updated and audited.
							dbHelperBusiness.CommitTransaction();//事务提交
						}
						catch (Exception ex)
						{
							// Rollback runs before the exception is recorded and rethrown, undoing
							// the business changes made in this call's transaction.
							dbHelperBusiness.RollbackTransaction();//事务回滚
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}

			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion
		
		#region public int SetProperty(string name, object[] values, List<KeyValuePair<string, object>> parameters) 设置属性
		/// <summary>
		/// 设置属性 以字段名获取主键值
		/// </summary>
		/// <param name="name">字段名</param>
		/// <param name="values">字段值</param>
		/// <param name="parameters">设置属性列表</param>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" +  String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);

							// As in SetProperty04, everything from the id resolution onward runs
							// inside one business transaction.
							dbHelperBusiness.BeginTransaction();//事务开始

							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);

							string[] ids = null;
							// name is compared in lowercase, so "Id" or "ID" skips the lookup and
							// treats values as primary keys directly, while any other name, such
							// as "Code", is first resolved to ids. A null name throws here, inside
							// the transaction, and is rolled back.
							if (name.ToLower() != "id")
							{
								ids = tYunPosComsumeManager.GetProperties(name, values, tYunPosComsumeEntity.FieldId);
							}
							else
							{
								// Each value becomes its ToString text and a null value stays a
								// null id. For example, values {1001, null} give ids {"1001",
								// null}.
								ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
							}
							foreach (var id in ids)
							{
								// The list overload of GetUpdateLog is used, and it is built
								// before the update as in the single-pair overload.
								string log = tYunPosComsumeManager.GetUpdateLog(id, parameters);
								// result adds up the per-id counts, so it equals the total rows
								// the manager reports across all ids.
								result += tYunPosComsumeManager.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"设置属性05",MethodBase.GetCurrentMethod(),"更新(id:" + id + ")：" + log);
							}

							// Commits the updates for all ids together once the loop has finished.
							dbHelperBusiness.CommitTransaction();//事务提交
						}
						catch (Exception ex)
						{
							// Undoes every update made in this call, including those made through
							// the directly supplied ids.
							dbHelperBusiness.RollbackTransaction();//事务回滚
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}

			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion
		
		#region public int SetBatchProperties(string[] ids, string updateField, string[] updateValues) 设置实体
		/// <summary>
		/// 批量更新实体（同时更新相同主键的值）
		/// </summary>
		/// <param name="ids">ID数组</param>
		/// <param name="updateField">更新字段名</param>
		/// <param name="updateValues">更新字段值</param>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			// ids and updateValues must both be non-null, because String.Join on either array runs
			// here before any connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");

			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// This start entry is audited before any update. It is separate from the
					// per-id entries written inside the loop.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"设置批量属性-开始",MethodBase.GetCurrentMethod());
					
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// The length check runs before the transaction begins and before any
							// update. For example, three ids with two values throw here, and no
							// row is changed.
							if (ids.Length != updateValues.Length)
							{
								Exception ex = new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(dbHelper, userInfo, ex);
								throw ex;
							}
							//事务开始
							dbHelperBusiness.BeginTransaction();
							// i walks updateValues in step with ids, so ids[k] receives
							// updateValues[k]. For ids {"a","b"} and values {"x","y"}, row a gets
							// x and row b gets y.
							int i = 0;
							foreach (var id in ids)
							{
								// The single pair built from updateField and updateValues[i] feeds
								// both the log and the update, so the log describes exactly the
								// value written.
								string updateLog = tYunPosComsumeManager.GetUpdateLog(id, new KeyValuePair<string,object>(updateField, updateValues[i]));
								// result adds up the per-id counts from the manager.
								result += tYunPosComsumeManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
								// Written after each id's update, through the user-center
								// connection, which is outside the business transaction.
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"设置批量属性",MethodBase.GetCurrentMethod(),"更新(id:" + id + ")：" + updateLog);
								i++;
							}
							//事务提交
							dbHelperBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
							//事务回滚
							dbHelperBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion

		#region public int SetBatchPropertiesByCode(string[] codes, string updateField, string[] updateValues) 设置实体
		/// <summary>
		/// 批量更新实体（按编号对应更新字段的值）
		/// </summary>
		/// <param name="codes">编号数组</param>
		/// <param name="updateField">更新字段名</param>
		/// <param name="updateValues">更新字段值</param>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			// codes and updateValues must be non-null for the String.Join calls in this log line.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");

			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							//事务开始
							dbHelperBusiness.BeginTransaction();
							// Nothing checks the lengths here. If updateValues is shorter than
							// codes, updateValues[i] throws IndexOutOfRangeException inside the
							// transaction and the earlier updates roll back; values beyond the
							// last code are ignored.
							int i = 0;
							foreach (var code in codes)
							{
								// Each update uses the manager's where-pair overload with
								// FieldCode equal to code, so no id lookup or update log is made.
								result += tYunPosComsumeManager.SetProperty(new KeyValuePair<string, object>(tYunPosComsumeEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
								// The audit text records only the code, the field and the new
								// value, since no before-change log exists in this path.
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"按编号设置批量属性",MethodBase.GetCurrentMethod(),"更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
								i++;
							}
							//事务提交
							dbHelperBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
							//事务回滚
							dbHelperBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion
		#endregion

		#region 获取属性
		#region public string[] GetProperties(string fieldName, string[] values, string targetField) 获取属性
		/// <summary>
		/// 获取属性列表
		/// </summary>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);

			string[] result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"取多属性01",MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							result = tYunPosComsumeManager.GetProperties(fieldName, values, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion
		
		#region public string[] GetProperties(List<KeyValuePair<string, object>> whereParameters, string targetField) 获取属性
		/// <summary>
		/// 根据条件获得列值的一个列表
		/// </summary>
		/// <param name="whereParameters">条件 （这里是 and方式）</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>列值列表</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

			string[] result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"取多属性02",MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							result = tYunPosComsumeManager.GetProperties(whereParameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion
		#endregion

		#region 增加、修改、删除

		#region public string Add(tYunPosComsumeEntity entity, out string statusCode, out string statusMessage) 新增实体
		/// <summary>
		/// 新增实体
		/// </summary>
		/// <param name="entity">需要新增保存的实体</param>
		/// <param name="statusCode">返回的状态代码</param>
		/// <param name="statusMessage">返回的状态消息（解释代码的含义）</param>
		/// <returns>实体的ID</returns>
		public string Add(BaseUserInfo userInfo, tYunPosComsumeEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

			string result = string.Empty;
			// statusCode is cleared first. statusMessage gets no default and is assigned only on
			// success, which compiles because every catch rethrows.
			statusCode = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// AddEntity's return value is the new record's id, per this method's
							// doc, and becomes the method's result.
							result = tYunPosComsumeManager.AddEntity(entity);
							// The OK status and its message are set only after the insert returns
							// without throwing.
							statusCode = StatusCode.OK.ToString();
							statusMessage = tYunPosComsumeManager.GetStateMessage(statusCode);
							// Audited after the insert, so only successful inserts are recorded,
							// each with its new id.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"新增实体",MethodBase.GetCurrentMethod(),"新增，Id（" + result + ")");
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion
		
		#region public int Update(tYunPosComsumeEntity entity, out string statusCode, out string statusMessage) 更新实体
		/// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="entity">需要更新保存的实体</param>
		/// <param name="statusCode">返回的状态代码</param>
		/// <param name="statusMessage">返回的状态消息（解释代码的含义）</param>
		/// <returns>受影响的行数</returns>
		public int Update(BaseUserInfo userInfo, tYunPosComsumeEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

			int result = 0;
			statusCode = string.Empty;
			// log is declared outside the helpers but is filled only inside the business block,
			// before the update.
			string log = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// The change log is taken before UpdateEntity, so anything it reads
							// reflects the stored row before this update.
							log = tYunPosComsumeManager.GetUpdateLog(entity);
							result = tYunPosComsumeManager.UpdateEntity(entity);
							// Updates report OKUpdate rather than OK, and the message is looked up
							// for that code.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = tYunPosComsumeManager.GetStateMessage(statusCode);
							// entity.Id must be non-null for ToString. A failure here happens
							// after UpdateEntity has run, and no transaction wraps this method.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"更新",MethodBase.GetCurrentMethod(),"更新：Id（" + entity.Id.ToString() + "），" + log);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion
		
		#region 状态处理

		
		#region public int SetDeleted(string id) 设置删除标志
		/// <summary>
		/// 设置删除标志
		/// </summary>
		/// <param name="id">实体ID</param>
		/// <returns>受影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// The audit entry is written before the flag is set, so it appears even if the
					// manager's SetDeleted then fails.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"置删除状态01",MethodBase.GetCurrentMethod(),"Id（" + id + "）");
					
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// Flags the record with this primary key and returns the affected-row
							// count the manager reports.
							result = tYunPosComsumeManager.SetDeleted(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion

		#region public int SetDeleted(KeyValuePair<string, object> parameter) 设置删除标志
		/// <summary>
		/// 设置删除标志
		/// </summary>
		/// <param name="parameter">条件</param>
		/// <returns>受影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			// ToString on parameter.Value throws for a null Value, here and again in the audit
			// line below.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// Like SetDeleted by id, this overload audits the condition before any
					// business work.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"置删除状态02",MethodBase.GetCurrentMethod(),"条件：" + parameter.Key + "=" + parameter.Value.ToString());
					
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// The single pair is wrapped in a one-element array to reach the
							// manager's condition-array overload.
							result = tYunPosComsumeManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion

		#region public int SetDeleted(List<KeyValuePair<string, object>> parameters) 设置删除标志
		/// <summary>
		/// 设置删除标志
		/// </summary>
		/// <param name="parameters">条件</param>
		/// <returns>受影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// ParametersToString runs twice, once for the text log and once for this audit
					// entry, both before the business connection opens.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"置删除状态03",MethodBase.GetCurrentMethod(),"参数：" + ConvertUtil.ParametersToString(parameters));
					
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// The condition list is passed to the manager unchanged, and its count
							// is returned.
							result = tYunPosComsumeManager.SetDeleted(parameters);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion
		
		#region public int SetDeletedByCode(string code) 根据编号置删除状态
		/// <summary>
		/// 置删除状态 根据实体编码
		/// </summary>
		/// <param name="code">编码</param>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// The code becomes a one-element FieldCode condition, so rows are
							// flagged by code through the condition overload rather than through a
							// looked-up id.
							result = tYunPosComsumeManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tYunPosComsumeEntity.FieldCode, code) });
							// Audited after the flag is set, unlike the other SetDeleted
							// overloads, which audit before the business work.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"按编号置删除状态",MethodBase.GetCurrentMethod(),"编号：" + code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion
		#endregion


		#endregion

		#region 批量新增、批量修改、批量状态处理

		#region public string BatchAdd(tYunPosComsumeEntity[] entities, out string statusCode, out string statusMessage) 批量新增实体
		/// <summary>
		/// 批量新增实体
		/// </summary>
		/// <param name="entities">需要新增保存的实体</param>
		/// <param name="statusCode">返回的状态代码</param>
		/// <param name="statusMessage">返回的状态消息（解释代码的含义）</param>
		/// <returns>最后一个新增实体的ID</returns>
		public string BatchAdd(BaseUserInfo userInfo, tYunPosComsumeEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

			string result = string.Empty;
			// statusCode starts empty; statusMessage is assigned only after the loop, which
			// compiles because every catch rethrows.
			statusCode = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							
							// The transaction begins before the first insert, so all inserts in
							// the array commit or roll back together.
							dbHelperBusiness.BeginTransaction();//事务开始

							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							
							// Entities are inserted in array order and result is overwritten each
							// time. The method therefore returns the last insert's id, and an
							// empty array returns string.Empty with an OK status and an empty
							// commit.
							foreach (tYunPosComsumeEntity entity in entities) {
								result = tYunPosComsumeManager.AddEntity(entity);
								// One audit entry per insert, written through the user-center
								// connection. These entries stay if a later insert fails and the
								// business inserts roll back.
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"批量新增实体",MethodBase.GetCurrentMethod(),"Id（" + result + "）");
							}
							
							// The status and message are set after the loop but before the commit.
							statusCode = StatusCode.OK.ToString();
							statusMessage = tYunPosComsumeManager.GetStateMessage(statusCode);							
							
							dbHelperBusiness.CommitTransaction();//事务提交
						}
						catch (Exception ex)
						{
							// Rollback undoes every insert made so far in this call before the
							// exception is recorded and rethrown.
							dbHelperBusiness.RollbackTransaction();//事务回滚
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion
		
		#region public int BatchUpdate(tYunPosComsumeEntity[] entities, out string statusCode, out string statusMessage) 批量更新实体
		/// <summary>
		/// 批量更新实体
		/// </summary>
		/// <param name="entities">需要更新保存的实体集合</param>
		/// <param name="statusCode">返回的状态代码</param>
		/// <param name="statusMessage">返回的状态消息（解释代码的含义）</param>
		public int BatchUpdate(BaseUserInfo userInfo, tYunPosComsumeEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

			int result = 0;
			statusCode = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);

							dbHelperBusiness.BeginTransaction();//事务开始

							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							foreach (tYunPosComsumeEntity entity in entities)
							{
                                // Each entity's log is built before its UpdateEntity call, so it
                                // reflects that row before the change.
                                string log = tYunPosComsumeManager.GetUpdateLog(entity);
								// result adds up the per-entity counts; for example, three
								// entities each reporting 1 give 3.
								result += tYunPosComsumeManager.UpdateEntity(entity);
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"批量更新实体",MethodBase.GetCurrentMethod(),"Id：" + entity.Id + "，" + log);
							}
							// OKUpdate is set only after every entity has been updated inside the
							// transaction.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = tYunPosComsumeManager.GetStateMessage(statusCode);
							
							dbHelperBusiness.CommitTransaction();//事务提交
						}
						catch (Exception ex)
						{
							// All updates from this call roll back together; audit entries already
							// written on the user-center side remain.
							dbHelperBusiness.RollbackTransaction();//事务回滚
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion

		
		#region public int BatchSetDelete(string[] ids) 批量置删除状态
		/// <summary>
		/// 批量设置删除标志
		/// </summary>
		/// <param name="ids">主键数组</param>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			// ids must be non-null for String.Join, which runs before any connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));

			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// Audited with the full id list before the transaction starts, so the entry
					// exists even when the flagging later rolls back.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"批量置删除状态",MethodBase.GetCurrentMethod(),"Id：" + String.Join(",", ids));
					
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							//事务开始
							dbHelperBusiness.BeginTransaction();
							
							// All ids are flagged in one manager call rather than a loop, and the
							// transaction lets that call's work be undone as a whole.
							result = tYunPosComsumeManager.SetDeleted(ids);
							
							//事务提交
							dbHelperBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
							//事务回滚
							dbHelperBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			return result;
		}
		#endregion

		#region public int BatchSetDeleteByCodes(string[] codes) 根据编号批量数组删除
		/// <summary>
		/// 批量设置删除标志 根据编号
		/// </summary>
		/// <param name="codes">编号数组</param>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());// 调试跟踪用
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));

			int result = 0;
			// ids is declared outside the helpers, but it is filled only by the lookup inside the
			// business block.
			string[] ids = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tYunPosComsumeManager tYunPosComsumeManager = new tYunPosComsumeManager(dbHelperBusiness, userInfo);
							// Codes are resolved to ids before the transaction begins, so the
							// lookup runs outside it. For example, codes {"C1","C2"} yield the
							// FieldId values of the rows holding those codes.
							ids = tYunPosComsumeManager.GetProperties(tYunPosComsumeEntity.FieldCode, codes, tYunPosComsumeEntity.FieldId);
							//事务开始
							dbHelperBusiness.BeginTransaction();
							
							// Flags the resolved ids in one call inside the transaction, as
							// BatchSetDelete does.
							result = tYunPosComsumeManager.SetDeleted(ids);
							
							//事务提交
							dbHelperBusiness.CommitTransaction();
							
							// Audited after the commit with the resolved ids rather than the codes
							// that were passed in.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"批量置删除状态",MethodBase.GetCurrentMethod(),"Id：" + String.Join(",", ids));
						}
						catch (Exception ex)
						{
							//事务回滚
							dbHelperBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);// 调试跟踪用
			// The count comes from SetDeleted over the resolved ids, so it reflects those ids
			// rather than the number of codes given.
			return result;
		}
		#endregion
		#endregion
	}
}
