/*
 * Serves the pay-record table (充值记录表) as a WCF service, with exception details sent back to
 * clients in faults as the ServiceBehavior attribute sets. Each public method writes a text log
 * line, then opens a user-center connection used only for audit entries and exception logs. Inside
 * that it opens a separate business connection and hands the real query or write to a
 * tAccountPayRecordManager built on it, then closes both connections in finally blocks. Instances
 * keep no per-call state beyond three fields set at construction. Multi-record writes run in a
 * transaction on the business connection only, so audit entries written through the other
 * connection are not covered by it.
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
	/// tAccountPayRecordService
	/// 充值记录表
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class tAccountPayRecordService: MarshalByRefObject, ItAccountPayRecordService, ItAccountPayRecordServiceAuto
	{
		#region 变量
		/// <summary>
		/// Service name stamped on every audit entry written through BaseLogManager; nothing in the
		/// class reassigns it.
		/// </summary>
		private string serviceName = "tAccountPayRecord";
		/// <summary>
		/// Field initializers run when an instance is constructed, so this connection string is
		/// copied from BaseSystemInfo once per instance and a later change there is not seen by an
		/// existing instance. It serves the audit and exception logs only.
		/// </summary>
		private readonly string UserCenterDbConnection = DotNet.Utilities.BaseSystemInfo.UserCenterDbConnection;
		/// <summary>
		/// Connection string for the database holding the pay records; every method opens it
		/// through its own dbHelper and passes only that helper to the manager.
		/// </summary>
		private readonly string BusinessDbConnection = DotNet.Utilities.BaseSystemInfo.BusinessDbConnection;
		#endregion



		#region ItAccountPayRecordServiceAuto 成员
		/// <summary>
		/// 获取数据表01
		/// </summary>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// StartDebug returns a start marker that EndDebug takes at the end; because failures
			// are rethrown, EndDebug is reached only when the call succeeds.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// string.Join throws ArgumentNullException when values is null, so a null array fails
			// here before any connection is opened or any exception log is written.
			LogUtil.WriteLog(" User: " + userInfo.RealName
			 + "，方法：" + "获取数据表01" + "， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
			// Placeholder named after the table; it is replaced by the manager's result below and
			// is never returned on a failed call, since failures throw.
			DataTable dt = new DataTable(tAccountPayRecordEntity.TableName);
			// The user-center helper is created first and wraps everything else, because both the
			// audit entry and the exception logging in the inner catch block need it open.
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Opening inside the try lets the finally below still call Close when Open
					// itself fails.
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "获取数据表01"
					 , MethodInfo.GetCurrentMethod()
					 );
					// A second, independent helper for the business database; the manager runs
					// every record query on it and never receives the user-center helper.
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// A new manager per call, bound to the open business helper and the
							// caller's user info; it does not outlive this using block.
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// Filters rows where fieldName is one of values and orders them by
							// FieldSortCode; this overload has no sort parameter, so the order is
							// fixed.
							dt = manager.GetDataTable(fieldName, values, tAccountPayRecordEntity.FieldSortCode);
							// TableName is reassigned so the returned table carries the entity
							// table name whatever the manager named it; a DataTable needs a
							// non-empty TableName to be serialized back to the client.
							dt.TableName = tAccountPayRecordEntity.TableName;
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							// Closing in finally releases the business connection on success and
							// on failure; the using block then disposes the helper.
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					// Closed after the business helper because the inner catch may still write
					// exception logs through this connection.
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			// Only the manager's table comes back; every failure path leaves by throwing.
			return dt;
		}


		/// <summary>
		/// 获取数据表02
		/// </summary>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The log line records sort as the caller passed it, before the default below is
			// applied, so an empty sort shows up empty here.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
			// A null or empty sort falls back to FieldSortCode, so callers may omit it and still
			// get a stable order.
			if(string.IsNullOrEmpty(sort))
			{
				sort = tAccountPayRecordEntity.FieldSortCode;
			}
			DataTable dt = new DataTable(tAccountPayRecordEntity.TableName);
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "获取数据表02"
					 , MethodInfo.GetCurrentMethod()
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// selectField and whereSql go to the manager exactly as received, null
							// included; this method adds no filtering or column selection of its
							// own.
							dt = manager.GetDataTable(selectField, whereSql, sort);
							// Same renaming as the other table reads, so every GetDataTable
							// overload returns a table named tAccountPayRecordEntity.TableName.
							dt.TableName = tAccountPayRecordEntity.TableName;
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return dt;
		}


		/// <summary>
		/// 获取数据表03
		/// </summary>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// ParametersToString is used only to render the condition pairs into the log text; the
			// list itself reaches the manager unchanged.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
			// Same default as the whereSql overload: an empty sort becomes FieldSortCode.
			if(string.IsNullOrEmpty(sort))
			{
				sort = tAccountPayRecordEntity.FieldSortCode;
			}
			DataTable dt = new DataTable(tAccountPayRecordEntity.TableName);
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "获取数据表03"
					 , MethodInfo.GetCurrentMethod()
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// Argument order differs from the whereSql overload: column list
							// first, then the parameter list, then sort.
							dt = manager.GetDataTable(selectField, parameters, sort);
							dt.TableName = tAccountPayRecordEntity.TableName;
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return dt;
		}


		/// <summary>
		/// 获取分页数据表01
		/// </summary>
		/// <returns>数据表</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// Unlike the GetDataTable overloads, sort gets no default here, and only the page
			// index, not the page size, goes into the log text.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
			DataTable dt = new DataTable(tAccountPayRecordEntity.TableName);
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "取分页数据表01"
					 , MethodInfo.GetCurrentMethod()
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// Paging goes through DbLogic rather than the manager, with FieldId
							// passed as the key column. recordCount is assigned only through this
							// out argument, so every normal return passes through this call; if it
							// throws, the method never returns.
							dt=DbLogic.GetDataTableByPage(
								dbHelper
								, out recordCount
								, tAccountPayRecordEntity.TableName
								, tAccountPayRecordEntity.FieldId
								, sort
								, pageIndex
								, pageSize
								, selectField
								, whereSql
								, group
							);
							// Renamed like the other table reads so the paged result serializes
							// under the entity table name.
							dt.TableName = tAccountPayRecordEntity.TableName;
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return dt;
		}


		/// <summary>
		/// 取实体01
		/// </summary>
		/// <returns>实体</returns>
		public tAccountPayRecordEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
			// Stays null until the manager returns; a failed lookup throws rather than returning
			// this null.
			tAccountPayRecordEntity entity=null;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "取实体01"
					 , MethodInfo.GetCurrentMethod()
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// Whatever the manager returns for this id is passed back unchanged.
							entity=manager.GetEntity(id);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return entity;
		}


		/// <summary>
		/// GetEntityByCode
		/// </summary>
		/// <returns>实体</returns>
		public tAccountPayRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "GetEntityByCode" + "，获取实体 Code：" + code);
			// Holds the manager's result; as in GetEntity, a throw means this value is never
			// returned.
			tAccountPayRecordEntity entity=null;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "按编号取实体"
					 , MethodInfo.GetCurrentMethod()
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// Looks the record up by the FieldCode column instead of the primary
							// key.
							entity=manager.GetEntityByCode(code);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return entity;
		}


		/// <summary>
		/// GetIdByCode
		/// </summary>
		/// <returns>
		/// 返回字符:有Id返回相应Id, 没有满足Code的结果返回string.empty
		/// </returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
			// Declared without a value; every path that reaches the return passes through the
			// assignment below, and every other path throws.
			string id;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "按Id取编号"
					 , MethodInfo.GetCurrentMethod()
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// Reads FieldId from the record whose FieldCode equals code; for
							// example, code "A01" selects that record and returns its Id as a
							// string.
							id=manager.GetProperty(
								new KeyValuePair<string, object>(tAccountPayRecordEntity.FieldCode, code)
								, tAccountPayRecordEntity.FieldId
								);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return id;
		}


		/// <summary>
		/// GetNameByCode
		/// </summary>
		/// <returns>
		/// 返回字符:有Id返回相应Name, 没有满足Code的结果返回string.empty
		/// </returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "GetNameByCode" + "，根据 Code：" + code + "，获取 Name");
			// Assigned only by the manager call below.
			string name;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "按Id取Name"
					 , MethodInfo.GetCurrentMethod()
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// Same lookup as GetIdByCode, but the column read back is FieldName
							// instead of FieldId.
							name=manager.GetProperty(
								new KeyValuePair<string, object>(tAccountPayRecordEntity.FieldCode, code)
								, tAccountPayRecordEntity.FieldName
								);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return name;
		}


		/// <summary>
		/// GetNameById
		/// </summary>
		/// <returns>
		/// 返回字符:有Id返回相应Name, 没有满足Code的结果返回string.empty
		/// </returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "GetNameById" + "，根据 Id：" + Id + "，获取 Name");
			// Assigned only by the manager call below.
			string name;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "按Id取Name"
					 , MethodInfo.GetCurrentMethod()
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// The condition uses the primary key column with the Id argument, and
							// FieldName is the column returned.
							name=manager.GetProperty(
								new KeyValuePair<string, object>(tAccountPayRecordEntity.FieldId, Id)
								, tAccountPayRecordEntity.FieldName
								);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return name;
		}


		/// <summary>
		/// 获取属性01
		/// </summary>
		/// <returns>
		/// 返回字符:有Id返回相应targetField, 没有满足条件的结果返回string.empty
		/// </returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
			// Assigned only inside the inner try; reaching the return means that assignment ran.
			string value;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "获取属性01"
					 , MethodInfo.GetCurrentMethod()
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// The condition is fixed to the primary key, while targetField can be
							// any column name the caller supplies; it is passed through without
							// checks here.
							value=manager.GetProperty(
								new KeyValuePair<string, object>(tAccountPayRecordEntity.FieldId, id)
								, targetField
							);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}


		/// <summary>
		/// 获取属性02
		/// </summary>
		/// <returns>
		/// 返回字符:有Id返回相应targetField, 没有满足条件的结果返回string.empty
		/// </returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// parameter.Value.ToString() throws NullReferenceException when Value is null, so such
			// a call fails here before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			string value;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "获取属性02"
					 , MethodInfo.GetCurrentMethod()
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// The single condition pair and target column go to the manager as
							// received.
							value=manager.GetProperty(parameter, targetField);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}


		/// <summary>
		/// 获取属性03
		/// </summary>
		/// <returns>
		/// 返回字符:有Id返回相应targetField, 没有满足条件的结果返回string.empty
		/// </returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// The pairs are rendered into text only for the log line; the list goes to the manager
			// unchanged.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			string value;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "获取属性03"
					 , MethodInfo.GetCurrentMethod()
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// Returns one column value for the condition list, as supplied by the
							// manager.
							value=manager.GetProperty(parameters, targetField);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}


		/// <summary>
		/// 设置属性01
		/// </summary>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
			// Stays 0 unless the manager call below returns a count.
			int value=0;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Unlike the read methods, no audit entry is written on open. The entry is
					// written only after the update succeeds, and it carries the change
					// description.
					userCenterDbHelper.Open(UserCenterDbConnection);
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// GetUpdateLog runs before SetProperty, so whatever it reads from the
							// stored record is read before this update is applied.
							string logValue=manager.GetUpdateLog(id, parameters);
							// The manager's affected-row count is returned directly; this overload
							// uses no transaction.
							value=manager.SetProperty(id, parameters);
							//增加日志
							BaseLogManager.Instance.Add(userCenterDbHelper
								, userInfo
								, serviceName
								, "设置属性01"
								, MethodInfo.GetCurrentMethod()
								, "更新 (Id:" + id + ")：" + logValue
							);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}


		/// <summary>
		/// 设置属性02
		/// </summary>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// Both the condition and the new values are rendered into the log text before any
			// connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int value=0;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// The condition is first resolved to one Id through GetProperty, then
							// the update is applied by that Id. Only the record whose Id
							// GetProperty returns is changed, and the audit entry names that Id.
							string whereId=manager.GetProperty(
								whereParameter
								, tAccountPayRecordEntity.FieldId
							);
							// The change description is taken for the resolved Id before the
							// update, in the same order as overload 01.
							string logValue=manager.GetUpdateLog(whereId, parameters);
							// Updates by the resolved Id rather than by the original condition.
							value=manager.SetProperty(whereId, parameters);
							//增加日志
							BaseLogManager.Instance.Add(userCenterDbHelper
								, userInfo
								, serviceName
								, "设置属性02"
								, MethodInfo.GetCurrentMethod()
								, "更新(Id:" + whereId + ")：" + logValue
							);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}


		/// <summary>
		/// 设置属性03
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int value=0;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// Collects the Id of every record matching the condition list before
							// any update, so records changed by the loop cannot alter which
							// records are selected.
							string[] whereIds=manager.GetProperties(
								whereParameters
								, tAccountPayRecordEntity.FieldId
							);
							// Each Id gets its own update and its own audit entry; for example,
							// three matches run three updates and write three entries. No
							// transaction is opened here, so updates finished before a failure
							// stay in place.
							foreach(string whereId in whereIds)
							{
								string logValue=manager.GetUpdateLog(whereId, parameters);
								// Counts are summed: three Ids each affecting one row return 3,
								// and an empty match list returns 0 with no update and no audit
								// entry.
								value += manager.SetProperty(whereId, parameters);
								//增加日志
								BaseLogManager.Instance.Add(userCenterDbHelper
									, userInfo
									, serviceName
									, "设置属性03"
									, MethodInfo.GetCurrentMethod()
									, "更新(id:" + whereId + ")：" + logValue
								);
							}
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 设置属性04
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// string.Join throws ArgumentNullException on a null values array, before any
			// connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
			int value=0;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// The transaction starts before the Id lookup, so the lookup and all
							// updates share it and a failure anywhere in the loop rolls back every
							// update together.
							dbHelper.BeginTransaction();
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// Gets the Ids of records whose name column holds one of values; for
							// example, name Code with values {A, B} returns the Ids of the records
							// with those codes.
							string[] whereIds=manager.GetProperties(
								name
								, values
								, tAccountPayRecordEntity.FieldId
							);
							foreach(string whereId in whereIds)
							{
								// Single-pair overloads of GetUpdateLog and SetProperty, because
								// this method sets one column.
								string logValue=manager.GetUpdateLog(whereId, parameter);
								// The affected-row counts are summed across all matched Ids.
								value += manager.SetProperty(whereId, parameter);
								//增加日志
								BaseLogManager.Instance.Add(userCenterDbHelper
									, userInfo
									, serviceName
									, "设置属性04"
									, MethodInfo.GetCurrentMethod()
									, "更新(id:" + whereId + ")：" + logValue
								);
							}
							// Committed only after every Id has been updated and its audit entry
							// written.
							dbHelper.CommitTransaction();
						}
						catch(Exception ex)
						{
							// Undoes the business changes. The audit entries already written
							// through userCenterDbHelper are not part of this transaction and
							// remain.
							dbHelper.RollbackTransaction();
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 设置属性05
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// string.Join throws on a null values array here, outside any try, so the call fails
			// before a connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int value=0;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// All lookups and updates below run in one transaction that commits or
							// rolls back as a unit.
							dbHelper.BeginTransaction();
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// Filled by exactly one of the two branches below.
							string[] whereIds=null;
							// The comparison ignores case, so "Id" or "ID" take the else branch
							// and treat values as the Ids themselves with no lookup; any other
							// column name goes through GetProperties. A null name throws
							// NullReferenceException here, inside the try, so the transaction is
							// rolled back and the error logged.
							if(name.ToLower() != "id")
								whereIds=manager.GetProperties(
									name
									, values
									, tAccountPayRecordEntity.FieldId
								);
							else
								whereIds=Array.ConvertAll(values, value => value == null ? null : value.ToString());

							// On the Id branch, each element of values is converted with ToString,
							// and a null element becomes a null whereId that is still passed to
							// the manager.
							foreach(string whereId in whereIds)
							{
								string logValue=manager.GetUpdateLog(whereId, parameters);
								// Counts are summed over the Ids, as in overload 04, but with the
								// list form of SetProperty.
								value += manager.SetProperty(whereId, parameters);
								//增加日志
								BaseLogManager.Instance.Add(userCenterDbHelper
									, userInfo
									, serviceName
									, "设置属性05"
									, MethodInfo.GetCurrentMethod()
									, "更新(id:" + whereId + ")：" + logValue
								);
							}
							// Committed only after every Id has been updated and logged.
							dbHelper.CommitTransaction();
						}
						catch(Exception ex)
						{
							// Rolls back the business updates only; the audit entries written in
							// the loop stay.
							dbHelper.RollbackTransaction();
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}


		/// <summary>
		/// 设置批量属性
		/// </summary>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// string.Join throws on a null ids or updateValues array before any connection is
			// opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "SetBatchProperties" + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			int value=0;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// A start entry is written on open; each record then gets its own entry inside
					// the loop.
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "设置批量属性-开始"
					 , MethodInfo.GetCurrentMethod()
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							//如果ids和updatevalues的数量不同无法更新
							if(ids.Length != updateValues.Length)
							{
								// Lengths must match one to one; for example, 3 ids with 2 values
								// throw here before the transaction starts and before any record
								// is touched.
								Exception ex=new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(userCenterDbHelper
									// 记录当前用户 ID
									, userInfo
									, ex
								);
								throw ex;
							}
							// The transaction begins only after the length check passes.
							dbHelper.BeginTransaction();
							// i pairs ids[i] with updateValues[i]: ids {a, b} with values {1, 2}
							// set updateField to 1 on a and to 2 on b.
							int i=0;
							foreach(string id in ids)
							{
								// The change description for each record is taken before its
								// update, using the same field-value pair that is written next.
								string logValue=manager.GetUpdateLog(
									id
									, new KeyValuePair<string, object>(updateField, updateValues[i])
								);

								// Each call updates one record by Id; the counts are summed, so
								// two ids each affecting one row return 2.
								value += manager.SetProperty(
									id
									, new KeyValuePair<string, object>(updateField, updateValues[i])
								);
								//增加日志
								BaseLogManager.Instance.Add(userCenterDbHelper
									, userInfo
									, serviceName
									, "设置批量属性"
									, MethodInfo.GetCurrentMethod()
									, "更新(id:" + id + ")：" + logValue
								);
								// Advanced after each id, so it stays aligned with the foreach
								// position.
								i=i + 1;
							}
							// Commits all paired updates together; a failure on any record rolls
							// back the whole batch.
							dbHelper.CommitTransaction();
						}
						catch(Exception ex)
						{
							dbHelper.RollbackTransaction();
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}


		/// <summary>
		/// 按编号设置批量属性 因为采用了code的键值对方式实现更新而不是通过Id确定的，因此通过接口进行编号与值一一对应更新
		/// </summary>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

			// Accumulates the update counts across all codes.
			int value=0;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
								new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// No length check is made here. If updateValues is shorter than codes,
							// updateValues[i] throws IndexOutOfRangeException and the catch rolls
							// back every update made so far; values beyond codes.Length are
							// ignored.
							dbHelper.BeginTransaction();
							// Index into updateValues that follows the position in codes.
							int i=0;
							foreach(string code in codes)
							{
								// Updates through the code condition directly, with no Id lookup
								// and no GetUpdateLog, so the audit text records only the code,
								// the field and the new value.
								value += manager.SetProperty(
									new KeyValuePair<string, object>(tAccountPayRecordEntity.FieldCode, code)
									, new KeyValuePair<string, object>(updateField, updateValues[i])
								);
								//增加日志
								BaseLogManager.Instance.Add(userCenterDbHelper
									, userInfo
									, serviceName
									, "按编号设置批量属性"
									, MethodInfo.GetCurrentMethod()
									, "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]
								);
								// Keeps i aligned with the current code.
								i=i + 1;
							}
							// All per-code updates become visible together at commit.
							dbHelper.CommitTransaction();
						}
						catch(Exception ex)
						{
							dbHelper.RollbackTransaction();
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}


		/// <summary>
		/// 获取属性01
		/// </summary>
		/// <returns>
		/// 返回数组:有Id返回相应targetField的数组, 没有满足条件的结果返回空数组
		/// </returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
			// Assigned only by the manager call below.
			string[] valueArray;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "取多属性01"
					 , MethodInfo.GetCurrentMethod()
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// Returns targetField for every record whose fieldName is one of
							// values, as the log line above describes.
							valueArray=manager.GetProperties(fieldName, values, targetField);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return valueArray;
		}


		/// <summary>
		/// 获取属性02
		/// </summary>
		/// <returns>
		/// 返回数组:有Id返回相应targetField的数组, 没有满足条件的结果返回空数组
		/// </returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			// Assigned only by the manager call below.
			string[] values;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "取多属性02"
					 , MethodInfo.GetCurrentMethod()
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
							new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// The condition list and target column pass through to the manager
							// unchanged.
							values=manager.GetProperties(whereParameters, targetField);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return values;
		}


		/// <summary>
		/// 新增
		/// </summary>
		/// <returns>字符ID</returns>
		public string Add(BaseUserInfo userInfo, tAccountPayRecordEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "Add");
			// Starts empty and is set only by AddEntity.
			string id=string.Empty;
			// statusMessage gets no initial value because the compiler requires it only on a
			// normal return, and every normal return passes through the assignment after
			// AddEntity.
			statusCode=string.Empty;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
								new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// The Id returned for the new record goes into the audit entry and
							// back to the caller.
							id=manager.AddEntity(entity);
							// A success status is set only after AddEntity returns; on failure the
							// method throws and the caller gets no status.
							statusCode=StatusCode.OKAdd.ToString();
							// The manager turns the status code into its message text.
							statusMessage=manager.GetStateMessage(statusCode);
							//增加日志
							BaseLogManager.Instance.Add(userCenterDbHelper
								, userInfo
								, serviceName
								, "新增实体"
								, MethodInfo.GetCurrentMethod()
								, "新增，Id（" + id + ")"
							);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return id;
		}


		/// <summary>
		/// 更新
		/// </summary>
		/// <returns>0:无更新，1:更新</returns>
		public int Update(BaseUserInfo userInfo, tAccountPayRecordEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "Update");
			// Holds the count from UpdateEntity.
			int value=0;
			statusCode=string.Empty;
			// Initialized so it has a value even though it is read only after the assignment
			// below.
			string logValue=string.Empty;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
								new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// The change description is taken from the entity before UpdateEntity
							// writes it, so it reflects the state the update replaces.
							logValue=manager.GetUpdateLog(entity);
							// No transaction is used for a single-entity update.
							value=manager.UpdateEntity(entity);
							// Set after the update returns, whatever count it returned.
							statusCode=StatusCode.OKUpdate.ToString();
							statusMessage=manager.GetStateMessage(statusCode);
							//增加日志
							BaseLogManager.Instance.Add(userCenterDbHelper
								, userInfo
								, serviceName
								, "更新"
								, MethodInfo.GetCurrentMethod()
								, "更新：Id（" + entity.Id.ToString() + "），" + logValue
							);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}


		/// <summary>
		/// 置删除状态
		/// </summary>
		/// <returns>0:无更新，1:更新</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "SetDeleted01" + "，Id（" + id + "）");
			// Stays 0 unless the manager returns a count.
			int value=0;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Here the audit entry, including the Id, is written on open, before the flag
					// is set, so it exists even when SetDeleted later throws.
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "置删除状态01"
					 , MethodInfo.GetCurrentMethod()
					 , "Id（" + id + "）"
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
								new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// The manager's count is returned as is.
							value=manager.SetDeleted(id);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}


		/// <summary>
		/// 置删除状态
		/// </summary>
		/// <returns>0:无更新，1:更新</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// parameter.Value.ToString() throws NullReferenceException when Value is null, before
			// any connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			int value=0;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// The audit entry with the condition text is written before the change, as in
					// the Id overload.
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "置删除状态02"
					 , MethodInfo.GetCurrentMethod()
					 , "条件：" + parameter.Key + "=" + parameter.Value.ToString()
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
								new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// Marks the records that match the single condition pair.
							value=manager.SetDeleted(parameter);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}


		/// <summary>
		/// 置删除状态
		/// </summary>
		/// <returns>0:无更新，1:更新</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
			// Holds the manager's count.
			int value=0;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// The rendered parameter list is written to the audit entry before the records
					// are marked.
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "置删除状态03"
					 , MethodInfo.GetCurrentMethod()
					 , "参数：" + ConvertUtil.ParametersToString(parameters)
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
								new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// The condition list goes to the manager unchanged.
							value=manager.SetDeleted(parameters);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}


		/// <summary>
		/// 按编号置删除状态
		/// </summary>
		/// <returns>0:无更新，1:更新</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "SetDeletedByCode" + "，Code（" + code + "）");
			// Holds the manager's count.
			int value=0;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// No audit entry is written on open here; it is written after the records are
					// marked.
					userCenterDbHelper.Open(UserCenterDbConnection);
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
								new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// Marks records by their FieldCode value instead of by Id.
							value=manager.SetDeleted(
								new KeyValuePair<string, object>(tAccountPayRecordEntity.FieldCode, code)
								);
							//增加日志
							BaseLogManager.Instance.Add(userCenterDbHelper
								, userInfo
								, serviceName
								, "按编号置删除状态"
								, MethodInfo.GetCurrentMethod()
								, "编号：" + code
							);
						}
						catch(Exception ex)
						{
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}


		/// <summary>
		/// 批量新增
		/// </summary>
		/// <returns>字符ID</returns>
		public string BatchAdd(BaseUserInfo userInfo, tAccountPayRecordEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "BatchAdd");
			// Holds the Id of the most recent add: entities {e1, e2, e3} return e3's Id, and an
			// empty array leaves it string.Empty while still reporting OKAdd.
			string id=string.Empty;
			statusCode=string.Empty;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// The transaction covers every AddEntity call, so the batch is
							// committed or rolled back as a whole.
							dbHelper.BeginTransaction();
							tAccountPayRecordManager manager=
								new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// Entities are added in array order, each with its own audit entry.
							foreach(tAccountPayRecordEntity entity in entities)
							{
								// Each add overwrites id, so earlier Ids reach the caller only
								// through the audit entries.
								id=manager.AddEntity(entity);
								//增加日志
								BaseLogManager.Instance.Add(userCenterDbHelper
									, userInfo
									, serviceName
									, "批量新增实体"
									, MethodInfo.GetCurrentMethod()
									, "Id（" + id + "）"
								);
							}
							// Set after the loop, so it reports success for the whole batch.
							statusCode=StatusCode.OKAdd.ToString();
							statusMessage=manager.GetStateMessage(statusCode);
							// Commit comes after the status is set; a failed commit still throws
							// through the catch.
							dbHelper.CommitTransaction();
						}
						catch(Exception ex)
						{
							// Rolls back all adds; the audit entries written in the loop stay in
							// the user-center database.
							dbHelper.RollbackTransaction();
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return id;
		}


		/// <summary>
		/// 批量更新
		/// </summary>
		/// <returns>0:无更新，1:更新</returns>
		public int BatchUpdate(BaseUserInfo userInfo, tAccountPayRecordEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "BatchUpdate");
			// Sum of UpdateEntity counts across the batch.
			int value=0;
			statusCode=string.Empty;
			// Reused for each entity and overwritten on each pass.
			string logValue=string.Empty;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// One transaction covers all updates in the batch.
							dbHelper.BeginTransaction();
							tAccountPayRecordManager manager=
								new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							foreach(tAccountPayRecordEntity entity in entities)
							{
								// The description for each entity is taken before its update is
								// written.
								logValue=manager.GetUpdateLog(entity);
								// Counts are summed, so three entities each updating one row
								// return 3.
								value+=manager.UpdateEntity(entity);
								//增加日志
								BaseLogManager.Instance.Add(userCenterDbHelper
									, userInfo
									, serviceName
									, "批量更新实体"
									, MethodInfo.GetCurrentMethod()
									, "Id：" + entity.Id + "，" + logValue
								);

							}
							// Reported only after every entity has been updated.
							statusCode=StatusCode.OKUpdate.ToString();
							statusMessage=manager.GetStateMessage(statusCode);
							// All updates become visible at once.
							dbHelper.CommitTransaction();
						}
						catch(Exception ex)
						{
							// Undoes every update in the batch; audit entries already written
							// stay.
							dbHelper.RollbackTransaction();
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}



		/// <summary>
		/// 批量设置删除标志
		/// </summary>
		/// <returns>0:无更新，1:更新</returns>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// string.Join throws on a null ids array before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "BatchSetDelete" + "，批量设置删除标志 ids：" + string.Join(",", ids));
			int value=0;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// The audit entry lists all ids and is written before the change, so it exists
					// even when the delete later fails.
					userCenterDbHelper.Open(UserCenterDbConnection);
					// 增加服务日志: 服务器，服务器IP，进程
					BaseLogManager.Instance.Add(userCenterDbHelper
					 , userInfo
					 , serviceName
					 , "批量置删除状态"
					 , MethodInfo.GetCurrentMethod()
					 , "Id：" + string.Join(",", ids)
					 );
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
								new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// The transaction wraps only the single SetDeleted call.
							dbHelper.BeginTransaction();
							// All ids go to the manager in one call rather than in a loop here.
							value=manager.SetDeleted(ids);
							// Commits the marking of every id together.
							dbHelper.CommitTransaction();
						}
						catch(Exception ex)
						{
							// Undoes the marking; the audit entry written on open stays.
							dbHelper.RollbackTransaction();
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return value;
		}


		/// <summary>
		/// 批量设置删除标志
		/// </summary>
		/// <returns>0:无更新，1:更新</returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
			 + "，方法：" + "BatchSetDeleteByCodes" + "，Code：" + string.Join(",", codes));
			// Holds the manager's count.
			int value=0;
			// Stays null unless the code lookup below runs.
			string[] ids=null;
			using(IDbHelper userCenterDbHelper=DbHelperFactory.GetHelper(
				BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using(IDbHelper dbHelper=DbHelperFactory.GetHelper(
						BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tAccountPayRecordManager manager=
								new tAccountPayRecordManager(dbHelper
							 , userInfo
							 );
							// Converts codes to Ids before BeginTransaction, so the lookup runs
							// outside the transaction.
							ids=manager.GetProperties(tAccountPayRecordEntity.FieldCode, codes, tAccountPayRecordEntity.FieldId);
							// The transaction covers only the marking step.
							dbHelper.BeginTransaction();
							// Marks the looked-up Ids in one call.
							value=manager.SetDeleted(ids);
							dbHelper.CommitTransaction();
							// Written only after the commit, so failed calls leave no entry; it
							// lists the resolved Ids, not the codes.
							BaseLogManager.Instance.Add(userCenterDbHelper
								, userInfo
								, serviceName
								, "批量置删除状态"
								, MethodInfo.GetCurrentMethod()
								, "Id：" + string.Join(",", ids)
							);
						}
						catch(Exception ex)
						{
							// Undoes the marking; the lookup above changed nothing, so there is
							// nothing else to undo.
							dbHelper.RollbackTransaction();
							// 增加异常日志: 异常类，异常信息
							BaseExceptionManager.LogException(userCenterDbHelper
							 // 记录当前用户 ID
							 , userInfo
							 , ex
							 );
							//重新抛出异常
							throw ex;
						}
						finally
						{
							dbHelper.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// 增加异常日志: 异常类，异常信息
					BaseExceptionManager.LogException(userCenterDbHelper
					 , userInfo
					 , ex
					 );
					//重新抛出异常
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			// The manager's count for the resolved Ids.
			return value;
		}


		#endregion



	}
}
