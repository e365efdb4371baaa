/*
 * Exposes the tbackticketMain record operations as a WCF service, where every public method is a
 * thin wrapper around a tbackticketMainManager or the shared DbLogic paging helper. Each call
 * follows the same order: StartDebug, a text log line, open the user-center connection, open a
 * nested business connection, build a manager on the business connection, do the work, close both
 * connections, then EndDebug. The user-center connection carries only audit entries
 * (BaseLogManager) and exception records (BaseExceptionManager), while all table data goes through
 * the business connection. Multi-row writes such as the name/values SetProperty overloads, the
 * batch methods and the batch deletes wrap their business work in a transaction. Their audit
 * entries go through the other connection and so sit outside that transaction. Instances hold no
 * per-call state; they keep only the service name used as the audit source and the two connection
 * strings read from BaseSystemInfo when the object is created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DotNet.Business;
using DotNet.Utilities;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tbackticketMainService
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class tbackticketMainService : MarshalByRefObject, ItbackticketMainService, ItbackticketMainServiceAuto
	{
		#region 属性

		/// <summary>
		/// 服务名称
		/// </summary>
		private string serviceName = "tbackticketMain";
		/// <summary>
		/// 用户中心数据库连接
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		/// <summary>
		/// 业务数据库连接
		/// </summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;


		#endregion

		#region 构造函数

		/// <summary>
		/// 构造函数
		/// </summary>
		public tbackticketMainService()
		{
		}

		#endregion

		#region 取得数据表(DataTable方法) GetDataTable
		/// <summary>
		/// 取得数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">字段名</param>
		/// <param name="values">值组</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// StartDebug returns a start mark that EndDebug needs at the end of the method.
			// EndDebug sits after the using block, so it is reached only when the method returns
			// normally, never when an exception escapes.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// userInfo is dereferenced for RealName and values is passed to string.Join, so both
			// must be non-null before anything else happens. With fieldName "Code" and values
			// {"A","B"}, the condition part of the log line reads "Code in (A,B)".
			LogUtil.WriteLog(string.Format(" User: {0}，方法：{1}， 返回数据：*，条件：{2} in ({3})", userInfo.RealName, "获取数据表01", fieldName, string.Join(",", values)));

			// The table is created empty and named after the entity so the variable is assigned on
			// every path. On success it is replaced by the manager's result below.
			DataTable dataTable = new DataTable(tbackticketMainEntity.TableName);

			// Two helpers come from two separately configured database types. This one serves the
			// user center, which receives the audit and exception entries; the nested one below
			// serves the business table itself.
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// The connection must be open before the audit call below, because
					// BaseLogManager writes its entry through this helper.
					dbHelper.Open(UserCenterDbConnection);

					// Read operations write their audit entry before the business query runs, so
					// the entry exists even when the query later fails.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

					// The business helper is nested inside the user-center try, so a failure to
					// create or open it is caught and logged at both levels of this method.
					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							// A fresh manager is bound to the business helper and the caller for
							// this one call; nothing is kept between calls.
							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);


							// The manager receives the field name, the accepted values and the
							// entity's sort code column as the sort. This overload gives the
							// caller no way to choose another order.
							dataTable = tbackticketMainManager.GetDataTable(fieldName, values, tbackticketMainEntity.FieldSortCode);
							// The result table is renamed to the entity table name, whatever name
							// the manager gave it, so callers that look tables up by name find it
							// under that name.
							dataTable.TableName = tbackticketMainEntity.TableName;
						}
						catch (Exception innerException)
						{

							// The failure is recorded through the user-center helper rather than
							// the business helper, so the record does not depend on the business
							// connection being usable.
							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							// After the record is written the exception is passed on to the outer
							// handler; the finally below still runs and closes the business
							// connection first.
							throw innerException;
						}
						finally
						{
							// The business connection is closed on success and failure alike;
							// leaving the using block then disposes the helper as well.
							bdbHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{

					// This handler catches failures from opening the user-center connection, from
					// the audit call and from anything the inner block rethrows, and records each
					// through the same helper before rethrowing.
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					// The user-center connection is closed last, after the nested business helper
					// has already been closed and disposed.
					dbHelper.Close();
				}

			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return dataTable;
		}
		#endregion

		#region 取得数据表(DataTable方法) GetDataTable overload
		/// <summary>
		/// 取得数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="selectField">选出字段</param>
		/// <param name="whereSql">条件SQL</param>
		/// <param name="sort">排序</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// selectField, whereSql and sort are logged exactly as the caller passed them, before
			// the default sort is applied, so a null sort shows as empty in this log line.
			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，返回DT：{3}，条件：{4}，排序：{5}",
				userInfo.RealName, serviceName, "获取数据表02", selectField, whereSql, sort));

			// Both null and empty sort fall back to the entity's sort code column. For example,
			// sort "" becomes tbackticketMainEntity.FieldSortCode, while any non-empty string is
			// passed to the manager unchanged.
			if (string.IsNullOrEmpty(sort))
			{
				sort = tbackticketMainEntity.FieldSortCode;
			}
			DataTable dataTable = new DataTable(tbackticketMainEntity.TableName);

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					// The audit label "获取数据表02" distinguishes this overload from the other table
					// reads in the audit log, which all share the same service name.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);


							// selectField and whereSql go to the manager unchanged, including
							// null. How a null column list or an empty filter is turned into a
							// query is left to the manager.
							dataTable = tbackticketMainManager.GetDataTable(selectField, whereSql, sort);
							dataTable.TableName = tbackticketMainEntity.TableName;
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return dataTable;
		}
		#endregion

		#region 取得数据表(DataTable方法) GetDataTable overload
		/// <summary>
		/// 取得数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">参数键值组</param>
		/// <param name="selectField">选出字段</param>
		/// <param name="sort">排序</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// ConvertUtil.ParametersToString renders the key/value list only for this log line;
			// the query itself receives the list object.
			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，返回DT：{3}，条件：{4}，排序：{5}",
				userInfo.RealName, serviceName, "获取数据表03", selectField, ConvertUtil.ParametersToString(parameters), sort));

			// This is the same default as the whereSql overload: a null or empty sort means
			// sort-code order.
			if (string.IsNullOrEmpty(sort))
			{
				sort = tbackticketMainEntity.FieldSortCode;
			}
			DataTable dataTable = new DataTable(tbackticketMainEntity.TableName);

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);


							// The argument order differs from this method's own signature.
							// selectField comes first and the parameter list second, matching the
							// manager's overload rather than the service's.
							dataTable = tbackticketMainManager.GetDataTable(selectField, parameters, sort);
							dataTable.TableName = tbackticketMainEntity.TableName;
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return dataTable;
		}
		#endregion

		#region 取得数据表(DataTable方法) GetDataTableByPage
		/// <summary>
		/// （分页）取得数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="recordCount">返回：记录总数</param>
		/// <param name="sort">排序</param>
		/// <param name="pageIndex">页索引</param>
		/// <param name="pageSize">返回行数</param>
		/// <param name="selectField">指定列名(指定:a,b,c;全部:*)</param>
		/// <param name="whereSql">条件SQL(不加where)</param>
		/// <param name="group">group by SQL(不加group by)</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The log records pageIndex but not pageSize or group, so two calls that differ only
			// in page size produce identical log lines.
			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，分页取DT：{3}，条件：{4}，排序：{5}，页：{6}",
				userInfo.RealName, serviceName, "取分页数据表01", selectField, whereSql, sort, pageIndex));
			// Unlike the other table reads, no default sort is applied here; sort reaches the
			// paging call exactly as given.
			DataTable dataTable = new DataTable(tbackticketMainEntity.TableName);

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);


							// Paging is done by the shared DbLogic helper, not by the manager.
							// DbLogic receives the business helper, the table name and the Id
							// column, plus sort, pageIndex, pageSize, the column list, the filter
							// without "where" and the grouping without "group by". recordCount is
							// assigned only through this out argument. C# accepts that because
							// every normal return passes through this call, and any failure leaves
							// the method by a throw.
							dataTable = DbLogic.GetDataTableByPage(bdbHelper, out recordCount, tbackticketMainEntity.TableName, tbackticketMainEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							// The table is renamed to the entity table name here, just as the
							// non-paged reads do, so all table results share one name.
							dataTable.TableName = tbackticketMainEntity.TableName;
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return dataTable;
		}
		#endregion

		#region 取得实体方法 GetEntity
		/// <summary>
		/// 取得实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">Id</param>
		/// <returns>实体</returns>
		public tbackticketMainEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，获取实体 Id：{3}",
				userInfo.RealName, serviceName, "取实体01", id));
			// The entity variable stays null until the manager call completes. Because every
			// failure is rethrown, a null return can only be the manager's own result.
			tbackticketMainEntity tbackticketMainEntity = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					// "取实体01" is the audit label for reads by primary key; GetEntityByCode below
					// uses its own label for reads by code.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);


							// The lookup is by primary key only; the id string goes to the manager
							// unchanged, including null or empty.
							tbackticketMainEntity = tbackticketMainManager.GetEntity(id);
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return tbackticketMainEntity;
		}
		#endregion

		#region 取得实体方法 GetEntityByCode
		/// <summary>
		/// 取得实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>实体</returns>
		public tbackticketMainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The text log uses the literal method name, while the audit entry below carries a
			// separate label; the two strings are independent, and changing one does not change
			// the other.
			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，获取实体 Code：{3}",
				userInfo.RealName, serviceName, "GetEntityByCode", code));

			// Null until the manager returns; a null result is returned to the caller as it is.
			tbackticketMainEntity tbackticketMainEntity = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);


							// The row is looked up by the code column instead of the primary key.
							// Which row comes back when several share a code is decided by the
							// manager.
							tbackticketMainEntity = tbackticketMainManager.GetEntityByCode(code);
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return tbackticketMainEntity;
		}
		#endregion

		#region 取得对应编号的ID属性 GetIdByCode
		/// <summary>
		/// 取得对应编号的ID属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>对应编号的ID</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，根据 Code：{3}，获取 Id",
				userInfo.RealName, serviceName, "GetIdByCode", code));

			// The variable is declared without a value. The compiler allows this because it is
			// assigned inside the try, and every path that skips the assignment ends in a throw.
			string propertyValue;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);



							// A one-column filter is built and the Id column of the match is
							// requested. For example, code "C01" becomes the pair (FieldCode,
							// "C01") with target FieldId. The result is one string, not a list.
							propertyValue = tbackticketMainManager.GetProperty(new KeyValuePair<string, object>(tbackticketMainEntity.FieldCode, code), tbackticketMainEntity.FieldId);
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return propertyValue;
		}
		#endregion

		#region 取得对应编号的Name属性 GetName
		/// <summary>
		/// 取得对应编号的Name属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>对应编号的Name属性</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，根据 Code：{3}，获取 Name",
				userInfo.RealName, serviceName, "GetNameByCode", code));

			// As in GetIdByCode, the value is assigned only inside the try block, so the return
			// below always carries the manager's result.
			string propertyValue;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);



							// This uses the same code filter as GetIdByCode, with the Name column
							// as the target instead of the Id column.
							propertyValue = tbackticketMainManager.GetProperty(new KeyValuePair<string, object>(tbackticketMainEntity.FieldCode, code), tbackticketMainEntity.FieldName);
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return propertyValue;
		}
		#endregion

		#region 取得对应Id的名称属性 GetNameById
		/// <summary>
		/// 取得对应Id的名称属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="Id">Id</param>
		/// <returns>对应Id的名称属性</returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，根据 Id：{3}，获取 Name",
				userInfo.RealName, serviceName, "GetNameById", Id));

			string propertyValue;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);



							// The filter column here is the primary key and the target is the Name
							// column, so the lookup runs from id to name rather than from code to
							// id.
							propertyValue = tbackticketMainManager.GetProperty(new KeyValuePair<string, object>(tbackticketMainEntity.FieldId, Id), tbackticketMainEntity.FieldName);
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return propertyValue;
		}
		#endregion

		#region 取得属性 GetProperty overload
		/// <summary>
		/// 取得属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">Id</param>
		/// <param name="targetField">目标列</param>
		/// <returns>属性</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Both the id and the requested column name appear in the text log, so reads of
			// different columns for the same row can be told apart.
			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，根据 Id ：{3} ，获取数据列：{4}",
				userInfo.RealName, serviceName, "GetProperty01", id, targetField));

			string propertyValue;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);



							// This is a shortcut over the pair overload. The id is wrapped as
							// (FieldId, id) and targetField is passed through unchanged, so any
							// column name the manager accepts can be read.
							propertyValue = tbackticketMainManager.GetProperty(new KeyValuePair<string, object>(tbackticketMainEntity.FieldId, id), targetField);
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return propertyValue;
		}
		/// <summary>
		/// 取得属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">参数</param>
		/// <param name="targetField">目标列</param>
		/// <returns>属性</returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The log shows the filter as Key=Value using Value.ToString(); for example, the pair
			// ("Code", 7) appears as "Code=7".
			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，根据条件：{3}，获取数据列：{4}",
				userInfo.RealName, serviceName, "GetProperty02", parameter.Key + "=" + parameter.Value.ToString(), targetField));

			string propertyValue;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);



							// The caller's pair is used as the filter without change, so the
							// filter column is chosen by the caller rather than fixed to Id or
							// Code.
							propertyValue = tbackticketMainManager.GetProperty(parameter, targetField);
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return propertyValue;
		}
		/// <summary>
		/// 取得属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">参数组</param>
		/// <param name="targetField">目标列</param>
		/// <returns>属性</returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The whole filter list is rendered into one log field by
			// ConvertUtil.ParametersToString.
			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，根据条件：{3}，获取数据列：{4}",
				userInfo.RealName, serviceName, "GetProperty03", ConvertUtil.ParametersToString(parameters), targetField));

			string propertyValue;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);



							// The whole list is passed as a single filter. How the pairs combine,
							// and which value comes back when several rows match, is decided by
							// the manager; this method returns that one string.
							propertyValue = tbackticketMainManager.GetProperty(parameters, targetField);
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return propertyValue;
		}
		#endregion

		#region 设置属性 SetProperty overload
		/// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">Id</param>
		/// <param name="parameters">参数组</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The log records the target id and all the new column values before any database
			// work, so the requested change appears even if the update fails.
			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，根据id设置列值(Id:{3})：{4}",
				userInfo.RealName, serviceName, "SetProperty01", id, ConvertUtil.ParametersToString(parameters)));

			int count = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Write methods open the user-center connection here but defer their audit
					// entry until after the write, so the entry can include the update
					// description.
					dbHelper.Open(UserCenterDbConnection);


					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);

							// The update description is built before SetProperty runs, so anything
							// GetUpdateLog reads from the row is read as it stood before the
							// change. Moving it after the write would let it read the
							// already-updated row.
							string updateLog = tbackticketMainManager.GetUpdateLog(id, parameters);

							// count is whatever the manager reports for this one id. No
							// transaction is begun in this overload.
							count = tbackticketMainManager.SetProperty(id, parameters);
							// The audit entry is written only after the update returns, so a
							// failed update leaves no "设置属性01" entry. Its text is "更新 (Id:"
							// followed by the id and the update description.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return count;
		}
		/// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameter">查询参数</param>
		/// <param name="parameters">更新参数组</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Both the where pair and the update list are rendered with
			// ConvertUtil.ParametersToString, so the log shows the condition and the change side
			// by side.
			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，条件：（{3}），更新：（{4}）",
				userInfo.RealName, serviceName, "SetProperty02", ConvertUtil.ParametersToString(whereParameter), ConvertUtil.ParametersToString(parameters)));

			int count = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);


					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);
							// The where pair is first resolved to a single id. The same describe,
							// update and audit steps as the id overload then run with that id.
							// Only that one id is updated, even if the filter could match more
							// rows.
							string id = tbackticketMainManager.GetProperty(whereParameter, tbackticketMainEntity.FieldId);
							// Taken before the write for the same reason as in the id overload:
							// the description reflects the row before it changes.
							string updateLog = tbackticketMainManager.GetUpdateLog(id, parameters);
							count = tbackticketMainManager.SetProperty(id, parameters);
							// The audit text uses the resolved id, not the where pair, so the log
							// shows which row was actually changed.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return count;
		}
		/// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">查询参数组</param>
		/// <param name="parameters">更新参数组</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，条件（：{3}），更新：（{4}）",
				userInfo.RealName, serviceName, "SetProperty03", ConvertUtil.ParametersToString(whereParameters), ConvertUtil.ParametersToString(parameters)));

			int count = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);


					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);

							// Unlike the single-pair overload, every matching id is collected
							// here. Each id then gets its own update description, update and audit
							// entry.
							string[] ids = tbackticketMainManager.GetProperties(whereParameters, tbackticketMainEntity.FieldId);
							// With three matching ids the loop runs three times and count is the
							// sum of the three results. With no match the loop body never runs and
							// the method returns 0.
							foreach (string id in ids)
							{
								string updateLog = tbackticketMainManager.GetUpdateLog(id, parameters);
								// No transaction is begun in this overload, so nothing in this
								// method rolls back the earlier ids' updates when a later one
								// fails.
								count += tbackticketMainManager.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return count;
		}
		/// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">键名</param>
		/// <param name="values">键值</param>
		/// <param name="parameter">更新参数组</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// values is joined for the log, so a null values array fails here, before any
			// connection is opened.
			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，条件：（{3}），更新：（{4}）",
				userInfo.RealName, serviceName, "SetProperty04", name + ":" + string.Join(",", values), ConvertUtil.ParametersToString(parameter)));

			int count = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);


					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);


							// The transaction begins before the id lookup, so the lookup and all
							// the updates it drives run on the same transaction of the business
							// helper.
							bdbHelper.BeginTransaction();

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);


							// The ids of the rows the manager matches for name and values are
							// collected, and each one is then updated with the single pair.
							string[] ids = tbackticketMainManager.GetProperties(name, values, tbackticketMainEntity.FieldId);
							foreach (string id in ids)
							{
								// Here the update description is built from the single pair rather
								// than a list, using the manager's pair overload of GetUpdateLog.
								string updateLog = tbackticketMainManager.GetUpdateLog(id, parameter);
								count += tbackticketMainManager.SetProperty(id, parameter);
								// Audit entries go through dbHelper, the user-center connection,
								// while the loop is still inside the business transaction, so they
								// are not part of that transaction.
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}


							// The commit happens only after every id has been updated, so the rows
							// change together or not at all as far as this transaction is
							// concerned.
							bdbHelper.CommitTransaction();
						}
						catch (Exception innerException)
						{

							// The rollback undoes the business updates made in this call, but the
							// "设置属性04" audit rows already written for earlier ids stay, because
							// they went through the other connection.
							bdbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return count;
		}
		/// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">键名</param>
		/// <param name="values">键值</param>
		/// <param name="parameters">更新参数组</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The condition is logged as name followed by the joined values, for example
			// "Status:1,2" for name "Status" and values {1, 2}.
			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，条件：（{3}），更新：（{4}）",
				userInfo.RealName, serviceName, "SetProperty05", name + ":" + string.Join(",", values), ConvertUtil.ParametersToString(parameters)));

			int count = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);


					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							// As in the single-pair version, the transaction covers both the id
							// resolution and every update.
							bdbHelper.BeginTransaction();

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);



							// name must not be null, because ToLower is called on it. When name is
							// "id" in any letter case, such as "ID" or "Id", the values are used
							// directly as ids and no lookup query runs. Any other name triggers a
							// lookup of the matching ids. In the direct case each value is
							// converted with ToString and null stays null, so {5, null} becomes
							// {"5", null}.
							string[] ids = null;
							if (name.ToLower() != "id")
								ids = tbackticketMainManager.GetProperties(name, values, tbackticketMainEntity.FieldId);
							else
								ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
							foreach (string id in ids)
							{
								// Each id gets an update description built from the full parameter
								// list before its update runs.
								string updateLog = tbackticketMainManager.GetUpdateLog(id, parameters);
								// count adds up the per-id results, so with two ids each reporting
								// 1 the method returns 2.
								count += tbackticketMainManager.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}


							// The commit is reached only after every id in the array has been
							// processed without an exception.
							bdbHelper.CommitTransaction();
						}
						catch (Exception innerException)
						{

							// Any failure in the lookup, the loop or the commit lands here, and
							// the rollback covers all the business updates of this call.
							bdbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return count;
		}
		#endregion

		#region 批量设置属性(SetBatchProperties) SetBatchProperties
		/// <summary>
		/// 批量设置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">需要更新的数据</param>
		/// <param name="updateField">更新的字段名</param>
		/// <param name="updateValues">被更新的值</param>
		/// <returns>影响行数</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// All ids and all values are joined into one log line, so both arrays must be non-null
			// before any connection is opened.
			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，批量更新数据： 条件（ ids  in ({3}），对应更新（列{4}的值 {5}）",
				userInfo.RealName, serviceName, "SetBatchProperties", string.Join(",", ids), updateField, string.Join(",", updateValues)));

			int count = 0;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					// This method writes a start entry before the work, in addition to one audit
					// entry per updated id during the loop.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);


							// The two arrays are paired by position, so their lengths must match.
							// The check runs before the transaction begins and before any update,
							// so a mismatch such as 3 ids against 2 values throws with no row
							// changed.
							if (ids.Length != updateValues.Length)
							{
								Exception exception = new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(dbHelper, userInfo, exception);
								throw exception;
							}

							// 开始事务
							bdbHelper.BeginTransaction();

							// The counter i walks updateValues in step with the foreach over ids.
							// With ids {"a","b"} and updateValues {"x","y"}, row a gets
							// updateField set to "x" and row b gets "y".
							int i = 0;
							foreach (string id in ids)
							{
								// The description is built from the same single pair as the update
								// that follows, so the audit text matches the change actually
								// made.
								string updateLog = tbackticketMainManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
								// count sums the manager's result for each id; two ids that each
								// report one row give 2.
								count += tbackticketMainManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
								// i must advance once per id, or later ids would receive the wrong
								// value from updateValues.
								i++;
							}

							// 提交事务
							bdbHelper.CommitTransaction();

						}
						catch (Exception innerException)
						{
							// 回滚事务
							bdbHelper.RollbackTransaction();
							// This handler is also reached by the length-mismatch exception thrown
							// above.
							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return count;
		}

		#endregion

		#region 批量设置属性(SetBatchPropertiesByCode) SetBatchPropertiesByCode
		/// <summary>
		/// 批量设置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">需要更新的数据</param>
		/// <param name="updateField">更新的字段名</param>
		/// <param name="updateValues">被更新的值</param>
		/// <returns>影响行数</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The log pairs the list of codes with the column name and the list of new values, in
			// the same order the loop applies them.
			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，批量对应更新数据： 条件（ code  in ({3}），对应更新（列{4}的值 {5}）",
				userInfo.RealName, serviceName, "SetBatchPropertiesByCode", string.Join(",", codes), updateField, string.Join(",", updateValues)));

			int count = 0;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);


					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);

							// The transaction begins before the loop, so all code-based updates of
							// this call are committed together.
							bdbHelper.BeginTransaction();

							// i indexes updateValues in step with the foreach, so the i-th code
							// receives the i-th value.
							int i = 0;
							foreach (string code in codes)
							{
								// The row is matched on the code column through the manager's
								// pair-filter SetProperty rather than through an id. No id lookup
								// or update description is made. For example, code "C01" with
								// value "9" updates updateField to "9" on the rows the manager
								// matches for Code = "C01".
								count += tbackticketMainManager.SetProperty(new KeyValuePair<string, object>(tbackticketMainEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));

								// Since there is no update description, the audit text is built
								// from the code, the field name and the new value instead.
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(),
									"更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);

								i++;
							}


							// The commit runs after the last code, so the earlier updates only
							// become final once every code has been processed.
							bdbHelper.CommitTransaction();
						}
						catch (Exception innerException)
						{
							// The rollback undoes every code-based update of this call; the audit
							// entries written during the loop remain on the user-center side.
							bdbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return count;
		}

		#endregion

		#region 取得多属性数组 GetProperties overload
		/// <summary>
		/// 取得多属性数组
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">字段名</param>
		/// <param name="values">值组</param>
		/// <param name="targetField">目标列</param>
		/// <returns>属性数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，根据条件：{3}，获取列数组：{4}",
				userInfo.RealName, serviceName, "GetProperties01", fieldName + " in (" + string.Join(",", values) + ")", targetField));

			// Assigned only inside the try block; every other path ends in a throw.
			string[] propertyValues;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);



							// The result is an array of target-column values rather than the
							// single value that GetProperty gives, for example one value per
							// matching row.
							propertyValues = tbackticketMainManager.GetProperties(fieldName, values, targetField);
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return propertyValues;
		}
		/// <summary>
		/// 取得多属性数组
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">查询参数组</param>
		/// <param name="targetField">目标列</param>
		/// <returns>属性数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，条件：{3}，获取列值数组：{4}",
				userInfo.RealName, serviceName, "GetProperties02", ConvertUtil.ParametersToString(whereParameters), targetField));

			string[] propertyValues;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);



							// Same as the field-and-values overload, except that the filter is a
							// list of key/value pairs; the manager builds the condition from the
							// list.
							propertyValues = tbackticketMainManager.GetProperties(whereParameters, targetField);
						}
						catch (Exception innerException)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return propertyValues;
		}
		#endregion

		#region 新增方法Add
		/// <summary>
		/// 新增实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">返回状态号</param>
		/// <param name="statusMessage">返回状态信息</param>
		/// <returns></returns>
		public string Add(BaseUserInfo userInfo, tbackticketMainEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}", userInfo.RealName, serviceName, "Add"));

			// id starts as string.Empty so there is always a value to return. It is replaced by
			// the id the manager reports for the new row.
			string id = string.Empty;
			// statusCode is cleared up front. statusMessage is assigned only after a successful
			// add, which C# accepts because every other path ends in a throw.
			statusCode = string.Empty;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);



					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);

							// The entity goes to the manager as received, and the new row's id
							// comes back as a string.
							id = tbackticketMainManager.AddEntity(entity);

							// The status code is the name of the OKAdd enum member as text, and
							// the message is looked up from that code by the manager.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = tbackticketMainManager.GetStateMessage(statusCode);

							// The audit entry is written after the add and includes the new id, so
							// a failed add leaves no "新增实体" entry.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return id;
		}
		#endregion

		#region 更新实体Update
		/// <summary>
		///  更新实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">返回状态号</param>
		/// <param name="statusMessage">返回状态信息</param>
		/// <returns></returns>
		public int Update(BaseUserInfo userInfo, tbackticketMainEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}", userInfo.RealName, serviceName, "Update"));

			int count = 0;
			statusCode = string.Empty;
			// The update description is held outside the inner try only so it can be filled before
			// the write and used after it.
			string updateLog = string.Empty;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);


					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);

							// The description is taken before UpdateEntity runs, so it is built
							// from the row as it stood before this update.
							updateLog = tbackticketMainManager.GetUpdateLog(entity);
							// count is the manager's result for this one entity; no transaction is
							// begun for a single update.
							count = tbackticketMainManager.UpdateEntity(entity);

							// This sets the OKUpdate status and its manager-supplied message, in
							// the same way Add does with OKAdd.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = tbackticketMainManager.GetStateMessage(statusCode);

							// The audit text identifies the row by the entity's own Id property,
							// followed by the update description.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id + "），" + updateLog);
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return count;
		}
		#endregion

		#region 置删除状态方法 SetDeleted overload
		/// <summary>
		/// 置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">Id</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，Id（{3}）",
				userInfo.RealName, serviceName, "SetDeleted01", id));

			int count = 0;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);


					// The deletion audit entry is written before the business call, so it is
					// recorded even if marking the row fails afterwards.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");


					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);

							// The id and a false flag go to the manager's SetDeleted; the meaning
							// of the flag belongs to the manager.
							count = tbackticketMainManager.SetDeleted(id, false);
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return count;
		}
		/// <summary>
		/// 置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">参数</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The condition is logged as Key=Value via Value.ToString(), the same way
			// GetProperty02 logs its filter.
			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，条件：{3}",
				userInfo.RealName, serviceName, "SetDeleted02", parameter.Key + "=" + parameter.Value.ToString()));

			int count = 0;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);


					// As in SetDeleted01, the entry is written before the business call and
					// records the condition rather than any resolved ids.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());


					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);

							// The single pair is wrapped in a one-element array to reach the
							// manager's array overload. Unlike the id and list overloads, no flag
							// is passed here.
							count = tbackticketMainManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return count;
		}
		/// <summary>
		/// 置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">参数组</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，参数：{3}",
				userInfo.RealName, serviceName, "SetDeleted03", DotNet.Utilities.ConvertUtil.ParametersToString(parameters)));

			int count = 0;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);


					// The full parameter list is rendered again for the audit text, so the audit
					// log and the text log show the same condition.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));


					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);

							// The list goes to the manager as a single filter together with the
							// same false flag used by the id overload.
							count = tbackticketMainManager.SetDeleted(parameters, false);
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return count;
		}

		#endregion

		#region 按编号置删除状态方法 SetDeletedByCode
		/// <summary>
		/// 按编号置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>影响行数</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，Code（{3}）",
				userInfo.RealName, serviceName, "SetDeletedByCode", code));

			int count = 0;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);


					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);

							// The code is wrapped as (FieldCode, code) in a one-element array, the
							// same shape SetDeleted02 builds from a caller's pair, so rows are
							// matched on the code column.
							count = tbackticketMainManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tbackticketMainEntity.FieldCode, code) });
							// Unlike the id and pair overloads, the audit entry here is written
							// after the business call, so a failed delete leaves no "按编号置删除状态"
							// entry.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
						}
						catch (Exception innerException)
						{

							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return count;
		}
		#endregion

		#region 批量新增方法BatchAdd
		/// <summary>
		/// 批量新增实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体</param>
		/// <param name="statusCode">返回状态号</param>
		/// <param name="statusMessage">返回状态信息</param>
		/// <returns></returns>
		public string BatchAdd(BaseUserInfo userInfo, tbackticketMainEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}", userInfo.RealName, serviceName, "BatchAdd"));

			string id = string.Empty;
			statusCode = string.Empty;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);



					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// The transaction begins right after the business connection opens,
							// before the manager is created, so every AddEntity call in the loop
							// runs inside it.
							bdbHelper.Open(BusinessDbConnection);

							// 开始事务
							bdbHelper.BeginTransaction();

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);



							// Entities are added in array order and each one is audited
							// separately. id is overwritten on each pass, so three entities return
							// the third one's id, and an empty array adds nothing and returns
							// string.Empty.
							foreach (tbackticketMainEntity entity in entities)
							{
								id = tbackticketMainManager.AddEntity(entity);
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
							}

							// The OKAdd status is set once for the whole batch, after the last
							// entity has been added and before the commit.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = tbackticketMainManager.GetStateMessage(statusCode);

							// 提交事务
							bdbHelper.CommitTransaction();
						}
						catch (Exception innerException)
						{

							// 回滚事务
							bdbHelper.RollbackTransaction();
							// The rollback undoes every add of this batch, but the per-entity
							// audit entries already written through dbHelper stay.
							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return id;
		}
		#endregion

		#region 批量更新实体BatchUpdate
		/// <summary>
		/// 批量更新实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体</param>
		/// <param name="statusCode">返回状态号</param>
		/// <param name="statusMessage">返回状态信息</param>
		/// <returns></returns>
		public int BatchUpdate(BaseUserInfo userInfo, tbackticketMainEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}", userInfo.RealName, serviceName, "BatchUpdate"));

			// count accumulates over the whole batch rather than holding the last result.
			int count = 0;
			statusCode = string.Empty;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);


					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							// 开始事务
							bdbHelper.BeginTransaction();

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);

							// Each entity gets its own update description, update and audit entry.
							// count sums the manager's results, so two entities that each report 1
							// return 2.
							foreach (tbackticketMainEntity entity in entities)
							{
								// As in Update, the description is taken before the write so it
								// reflects the row before this entity's changes.
								string updateLog = tbackticketMainManager.GetUpdateLog(entity);
								count += tbackticketMainManager.UpdateEntity(entity);
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
							}

							// The OKUpdate status is set once, after the last entity has been
							// updated and before the commit.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = tbackticketMainManager.GetStateMessage(statusCode);

							// 提交事务
							bdbHelper.CommitTransaction();
						}
						catch (Exception innerException)
						{

							// 回滚事务
							bdbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return count;
		}
		#endregion

		#region 批量置删除状态方法 BatchSetDelete
		/// <summary>
		/// 批量置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">Id组</param>
		/// <returns>影响行数</returns>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，批量设置删除标志 ids：{3}",
				userInfo.RealName, serviceName, "BatchSetDelete", String.Join(",", ids)));

			int count = 0;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);


					// The audit entry listing every id is written before the business transaction
					// starts, so it remains even when the transaction is rolled back.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));


					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);


							// 开始事务
							bdbHelper.BeginTransaction();

							// All ids are handed to the manager in one call with the false flag.
							// The transaction around this single call means a failure inside it
							// rolls the whole set back.
							count = tbackticketMainManager.SetDeleted(ids, false);

							// 提交事务
							bdbHelper.CommitTransaction();
						}
						catch (Exception innerException)
						{

							// 回滚事务
							bdbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return count;
		}
		#endregion

		#region 批量按编号置删除状态方法 BatchSetDeleteByCodes
		/// <summary>
		/// 批量按编号置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">Code组</param>
		/// <returns>影响行数</returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Codes are logged as given; the ids they resolve to appear only in the audit entry
			// written after the commit.
			LogUtil.WriteLog(string.Format(" User: {0}，服务：{1}，方法：{2}，Code：{3}",
				userInfo.RealName, serviceName, "BatchSetDeleteByCodes", String.Join(",", codes)));

			int count = 0;
			// The ids are declared outside the using blocks, but they are used only inside the
			// inner try.
			string[] ids = null;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);


					using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							bdbHelper.Open(BusinessDbConnection);

							tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(bdbHelper, userInfo);

							// Codes are translated to ids before the transaction begins, so the
							// lookup does not run inside it.
							ids = tbackticketMainManager.GetProperties(tbackticketMainEntity.FieldCode, codes, tbackticketMainEntity.FieldId);

							// 开始事务
							bdbHelper.BeginTransaction();

							// The resolved ids are marked with the same manager call and false
							// flag as BatchSetDelete uses.
							count = tbackticketMainManager.SetDeleted(ids, false);

							// 提交事务
							bdbHelper.CommitTransaction();

							// Unlike BatchSetDelete, the audit entry is written after the commit
							// and lists the resolved ids rather than the codes, so no entry is
							// recorded when the delete or the commit fails.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
						}
						catch (Exception innerException)
						{

							// 回滚事务
							bdbHelper.RollbackTransaction();
							// The rollback covers only the SetDeleted call; the earlier id lookup
							// ran before the transaction began.
							BaseExceptionManager.LogException(dbHelper, userInfo, innerException);
							throw innerException;
						}
						finally
						{
							bdbHelper.Close();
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

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return count;
		}
		#endregion
	}
}
