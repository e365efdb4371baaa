/*
 * Exposes read, update, soft-delete and batch operations on one entity table as a WCF service
 * whose methods all follow the same shape. Each method starts a debug timer and writes a text log
 * line, then opens two connections. The user-center connection (dbHelper) is used only for
 * business-function log rows and for exception logging. The business connection (helper) carries
 * the real work through a tRoleDataInMenDianManager built on it, or through DbLogic for paging.
 * Both connections are closed in finally blocks, and any exception is logged and rethrown. The
 * batch and multi-row update methods wrap their business writes in a transaction on helper, while
 * the single-row methods do not.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
namespace DotNet.Business.OneCard
{
	using DotNet.Utilities;

	/// <summary>
	/// tRoleDataInMenDian
	/// 会员考勤。
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class tRoleDataInMenDianService : MarshalByRefObject, ItRoleDataInMenDianService, ItRoleDataInMenDianServiceAuto
	{
		/// <summary>
		/// Service label passed to BaseLogManager and written into every text log line, so log
		/// entries from this class can be filtered by it.
		/// </summary>
		string serviceName = "tRoleDataInMenDian";

		/// <summary>
		/// Both connection strings are copied from BaseSystemInfo when the instance is constructed,
		/// so changing BaseSystemInfo later does not affect a service instance that already exists.
		/// </summary>
		readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

		#region 获取数据
		/// <summary>
		/// 获取数据表01
		/// 根据指定的列值，返回按排序号排序的DataSet
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">指定的列名</param>
		/// <param name="values">列值数组</param>
		/// <returns>DataTable</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// The start value returned here is handed to EndDebug just before the return; when an
			// exception escapes, EndDebug is never reached, so failed calls are not closed out by
			// the debug timer.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName
				+ "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

			DataTable returnValue = new DataTable(tRoleDataInMenDianEntity.TableName);
			// This helper opens the user-center database and is only used for logging. It is
			// disposed by the using and also closed explicitly in the finally below.
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				// The user-center connection is opened first because the business-function log
				// entry and any exception log are written through it, even when the failure comes
				// from the business connection.
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

				// Second, independent connection to the business database; the entity data lives
				// here, so reads and writes go through this helper and never through dbHelper.
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// Rows matching fieldName IN values come back ordered by the sort-code column;
					// the order is fixed here and cannot be chosen by the caller of this overload.
					returnValue = tRoleDataInMenDianManager.GetDataTable(fieldName, values, tRoleDataInMenDianEntity.FieldSortCode);
					// The name is set again after the manager returns so the table always carries
					// the entity table name; a DataTable needs a non-empty TableName to be
					// serialized, and WCF returns this table to the client.
					returnValue.TableName = tRoleDataInMenDianEntity.TableName;
				}
				catch (Exception exc)
				{
					// An exception from the business block is logged here, rethrown, and then also
					// passed to LogException by the outer catch, so one failure produces two
					// exception log calls.
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					// Closing in finally releases the business connection on success and on
					// failure before control returns to the outer try.
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				// Catches failures in opening or logging through dbHelper as well as anything
				// rethrown from the inner block.
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}

			// Runs only on the success path; the elapsed time is measured from the StartDebug call
			// at the top.
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 获取数据表02
		/// 根据自定义参数的查询条件和排序，返回满足条件的DataSet
		/// 有源码的模板
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="selectField">返回列名</param>
		/// <param name="whereSql">查询条件(不含Where)</param>
		/// <param name="sort">排序(不含Order by)</param>
		/// <returns>DataTable</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02"
				+ "，返回DT：" + selectField
				+ "，条件：" + whereSql
				+ "，排序：" + sort);

			// An empty or null sort falls back to the sort-code column, so an unsorted query is
			// never sent; for example sort "" becomes the value of FieldSortCode.
			if (string.IsNullOrEmpty(sort))
			{
				sort = tRoleDataInMenDianEntity.FieldSortCode;
			}
			DataTable returnValue = new DataTable(tRoleDataInMenDianEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// selectField and whereSql are passed on as raw SQL fragments without the
					// SELECT or WHERE keywords; a null selectField or whereSql is handed to the
					// manager as it is.
					returnValue = tRoleDataInMenDianManager.GetDataTable(selectField, whereSql, sort);
					returnValue.TableName = tRoleDataInMenDianEntity.TableName;
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}

			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 获取数据表03
		/// 根据自定义参数的查询条件和排序，返回满足条件的DataSet
		/// 无源码模板
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="selectField">返回列名</param>
		/// <param name="parameters">查询条件</param>
		/// <param name="sort">排序(不含Order by)</param>
		/// <returns>DataTable</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03"
				+ "，返回DT：" + selectField
				+ "，条件：" + ConvertUtil.ParametersToString(parameters)
				+ "，排序：" + sort);

			// Same default as the string-based overload: a missing sort becomes the sort-code
			// column.
			if (string.IsNullOrEmpty(sort))
			{
				sort = tRoleDataInMenDianEntity.FieldSortCode;
			}
			DataTable returnValue = new DataTable(tRoleDataInMenDianEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// The conditions travel as name/value pairs rather than a SQL string, so the
					// manager decides how they are bound into the query.
					returnValue = tRoleDataInMenDianManager.GetDataTable(selectField, parameters, sort);
					returnValue.TableName = tRoleDataInMenDianEntity.TableName;
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}

			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 获取分页数据表01
		/// 根据自定义参数的查询条件和排序，返回满足条件的DataSet
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="recordCount">记录总数</param>
		/// <param name="sort">排序(Order by 不需要写)</param>
		/// <param name="pageIndex">页码</param>
		/// <param name="pageSize">页大小</param>
		/// <param name="selectField">返回列名</param>
		/// <param name="whereSql">查询条件(不含Where)</param>
		/// <param name="group">分组条件</param>
		/// <returns>DataTable</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize,
			string selectField = null, string whereSql = null, string group = null)
		{
			// Unlike the other table queries, this paging method does not default sort, so a null
			// or empty sort is passed to DbLogic unchanged.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01"
				+ "，分页取DT：" + selectField
				+ "，条件：" + whereSql
				+ "，排序：" + sort
				+ "，页：" + pageIndex);

			DataTable returnValue = new DataTable(tRoleDataInMenDianEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					// Paging is done by DbLogic directly against the table, with the Id column as
					// the key field; recordCount receives the total number of matching rows, while
					// the table holds only the rows of page pageIndex with pageSize rows.
					returnValue = DbLogic.GetDataTableByPage(helper, out recordCount, tRoleDataInMenDianEntity.TableName, tRoleDataInMenDianEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
					returnValue.TableName = tRoleDataInMenDianEntity.TableName;
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 取实体01
		/// 获取实体
		/// 根据指定的 Id 列值，返回实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">指定的主键(Id)列值</param>
		/// <returns>tRoleDataInMenDianEntity</returns>
		public tRoleDataInMenDianEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01"
				+ "，获取实体 Id：" + id);

			// Stays null if the manager finds no row and returns null, so callers must check the
			// result before using it.
			tRoleDataInMenDianEntity returnValue = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// Looks the row up by primary key through the manager on the business
					// connection.
					returnValue = tRoleDataInMenDianManager.GetEntity(id);
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 按编号获取实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>tRoleDataInMenDian</returns>
		public tRoleDataInMenDianEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode"
				+ "，获取实体 Code：" + code);

			tRoleDataInMenDianEntity returnValue = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// Looks the row up by the code column instead of the Id.
					returnValue = tRoleDataInMenDianManager.GetEntityByCode(code);
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 根据 Code 获取 Id
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>主键</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode"
				+ "，根据 Code：" + code + "，获取 Id");

			string returnValue;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// Reads the Id column of the row whose code column equals code; if several
					// rows share the code, which Id is returned is up to the manager's
					// GetProperty.
					returnValue = tRoleDataInMenDianManager.GetProperty(new KeyValuePair<string, object>(tRoleDataInMenDianEntity.FieldCode, code), tRoleDataInMenDianEntity.FieldId);
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}

			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 根据 Code 获取 Name
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>名称</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode"
				+ "，根据 Code：" + code + "，获取 Name");

			string returnValue;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// Reads the name column of the row whose code column equals code.
					returnValue = tRoleDataInMenDianManager.GetProperty(new KeyValuePair<string, object>(tRoleDataInMenDianEntity.FieldCode, code), tRoleDataInMenDianEntity.FieldName);
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 根据 Id 获取 Name
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="Id">主键(Id)</param>
		/// <returns>名称</returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById"
				+ "，根据 Id：" + Id + "，获取 Name");

			string returnValue;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// Same lookup as GetNameByCode but keyed on the Id column.
					returnValue = tRoleDataInMenDianManager.GetProperty(new KeyValuePair<string, object>(tRoleDataInMenDianEntity.FieldId, Id), tRoleDataInMenDianEntity.FieldName);
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region 属性
		/// <summary>
		/// 获取属性01 
		/// 根据指定的主键(Id)列值，返回指定的列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">主键(Id)列值</param>
		/// <param name="targetField">指定的列名</param>
		/// <returns>指定的列值</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01"
				+ "，根据 Id ：" + id + " ，获取数据列：" + targetField);

			string returnValue;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// targetField is a column name chosen by the caller and is passed through
					// unchecked to the manager.
					returnValue = tRoleDataInMenDianManager.GetProperty(new KeyValuePair<string, object>(tRoleDataInMenDianEntity.FieldId, id), targetField);
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 获取属性02 
		/// 根据指定的自定义参数，返回指定的列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">自定义参数</param>
		/// <param name="targetField">指定的列名</param>
		/// <returns>指定的列值</returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			// If parameter.Value is null, the log line right after this call throws a
			// NullReferenceException before any connection is opened.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02"
				+ "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

			string returnValue;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// A single condition pair selects the row; the value of targetField from the
					// matching row is returned as a string.
					returnValue = tRoleDataInMenDianManager.GetProperty(parameter, targetField);
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 获取属性03
		/// 根据指定的自定义参数，返回指定的列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">自定义参数</param>
		/// <param name="targetField">指定的列名</param>
		/// <returns>指定的列值</returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03"
				+ "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

			string returnValue;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// All pairs in parameters are passed together to the manager as the row
					// selection, and one value of targetField is returned.
					returnValue = tRoleDataInMenDianManager.GetProperty(parameters, targetField);
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region 设置属性

		#region 设置属性01-04
		/// <summary>
		/// 设置属性01
		/// 根据 Id进行更新数据
		/// 系统自带方法，后台设置属性自动生成
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">值</param>
		/// <param name="parameters">参数</param>
		/// <returns></returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01"
				+ "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

			// Holds the affected-row count from SetProperty; it stays 0 only if the manager
			// reports no rows updated.
			int returnValue = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// The update log is taken before the change is written, so whatever it reads
					// from the row still has the old values; moving it below SetProperty would
					// describe the row after the update.
					string log = tRoleDataInMenDianManager.GetUpdateLog(id, parameters);
					// No transaction is opened here, so the update stands on its own; the
					// business-function log entry after it is written only if this call succeeds.
					returnValue = tRoleDataInMenDianManager.SetProperty(id, parameters);
					// 记录业务功能日志
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置属性02
		/// 根据参数进行更新数据
		/// 系统自带方法，后台设置属性自动生成
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameter">条件</param>
		/// <param name="parameters">参数</param>
		/// <returns></returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02"
				+ "，条件：（" + ConvertUtil.ParametersToString(whereParameter)
				+ "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int returnValue = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// The single condition is first turned into one Id, and that Id drives both
					// the update log and the update, so only one row is changed even if more rows
					// match the condition.
					string id = tRoleDataInMenDianManager.GetProperty(whereParameter, tRoleDataInMenDianEntity.FieldId);
					string log = tRoleDataInMenDianManager.GetUpdateLog(id, parameters);
					returnValue = tRoleDataInMenDianManager.SetProperty(id, parameters);
					// 记录业务功能日志
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置属性03
		/// 根据参数进行更新数据
		/// 系统自带方法，后台设置属性自动生成
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">条件</param>
		/// <param name="parameters">参数</param>
		/// <returns></returns>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03"
				+ "，条件（：" + ConvertUtil.ParametersToString(whereParameters)
				+ "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int returnValue = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// Every row matching all the conditions is collected as an Id list, and each
					// Id is updated separately below.
					string[] ids = tRoleDataInMenDianManager.GetProperties(whereParameters, tRoleDataInMenDianEntity.FieldId);
					// No transaction surrounds this loop, so if an update fails partway, the rows
					// already updated keep their new values; returnValue sums the per-row counts,
					// for example 3 matching ids each updating 1 row give 3.
					foreach (string id in ids)
					{
						string log = tRoleDataInMenDianManager.GetUpdateLog(id, parameters);
						returnValue += tRoleDataInMenDianManager.SetProperty(id, parameters);
						// 记录业务功能日志
						BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
					}
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置属性04
		/// 根据参数进行更新数据
		/// 系统自带方法，后台设置属性自动生成
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">参数</param>
		/// <param name="values">条件</param>
		/// <param name="parameter">参数</param>
		/// <returns></returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04"
				+ "，条件：（" + name + ":" + string.Join(",", values)
				+ "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

			int returnValue = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					// The transaction is begun before the Id lookup, so the lookup and all updates
					// run inside the same business transaction.
					helper.BeginTransaction();
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// Selects the Ids of rows whose column name holds any of values; the update
					// below then applies the single parameter to each of them.
					string[] ids = tRoleDataInMenDianManager.GetProperties(name, values, tRoleDataInMenDianEntity.FieldId);
					foreach (string id in ids)
					{
						string log = tRoleDataInMenDianManager.GetUpdateLog(id, parameter);
						returnValue += tRoleDataInMenDianManager.SetProperty(id, parameter);
						// 记录业务功能日志
						BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
					}
					// Commits only after every row has been updated; the user-center log rows
					// written in the loop go through dbHelper and are not part of this
					// transaction.
					helper.CommitTransaction();
				}
				catch (Exception exc)
				{
					// Undoes all updates made in the loop when any of them fails; log entries
					// already written through dbHelper are not covered by this rollback.
					helper.RollbackTransaction();
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置属性05
		/// 根据条件更新数据
		/// 系统自带方法，后台设置属性自动生成
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">参数</param>
		/// <param name="values">条件</param>
		/// <param name="parameters">参数</param>
		/// <returns></returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05"
				+ "，条件：（" + name + ":" + string.Join(",", values)
				+ "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int returnValue = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					helper.BeginTransaction();
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					string[] ids = null;
					// When name is "id" in any letter case, values are taken directly as Ids and
					// the lookup is skipped; for example name "ID" with values {5, null} gives ids
					// {"5", null}, and the null id is passed on to the manager as it is.
					if (name.ToLower() != "id")
						ids = tRoleDataInMenDianManager.GetProperties(name, values, tRoleDataInMenDianEntity.FieldId);
					else
						ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
					foreach (string id in ids)
					{
						string log = tRoleDataInMenDianManager.GetUpdateLog(id, parameters);
						returnValue += tRoleDataInMenDianManager.SetProperty(id, parameters);
						// 记录业务功能日志
						BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
					}
					helper.CommitTransaction();
				}
				catch (Exception exc)
				{
					helper.RollbackTransaction();
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		/// <summary>
		/// 设置批量属性_根据Id
		/// 对指定值的参数更新指定列名的值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">参数值</param>
		/// <param name="updateField">目标列</param>
		/// <param name="updateValues">目标值</param>
		/// <returns>影响行数</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties"
				+ "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

			int returnValue = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// Each id is paired with the value at the same index, so both arrays must have
					// the same length; the check runs before the transaction begins, and the
					// exception it throws is logged here and again by both catch blocks.
					if (ids.Length != updateValues.Length)
					{
						Exception exc = new Exception("源键值数组与更新键值数组数量不符");
						BaseExceptionManager.LogException(dbHelper, userInfo, exc);
						throw exc;
					}
					// All per-row updates below are applied in one business transaction.
					helper.BeginTransaction();
					int index = 0;

					foreach (string value in ids)
					{
						// index is read here without being changed, so the update log and the
						// update on the next line use the same element of updateValues.
						string log = tRoleDataInMenDianManager.GetUpdateLog(value, new KeyValuePair<string, object>(updateField, updateValues[index]));
						// The post-increment advances index only after this row's value is read;
						// for ids {"a","b"} and values {"x","y"} row a gets x and row b gets y.
						returnValue += tRoleDataInMenDianManager.SetProperty(value, new KeyValuePair<string, object>(updateField, updateValues[index++]));
						// 记录业务功能日志
						BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + value + ")：" + log);
					}
					// Reached only when every row has been updated; one failure rolls back the
					// whole batch.
					helper.CommitTransaction();
				}
				catch (Exception exc)
				{
					helper.RollbackTransaction();
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}

			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 按编号设置批量属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">参数值</param>
		/// <param name="updateField">目标列</param>
		/// <param name="updateValues">目标值</param>
		/// <returns>影响行数</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode"
				+ "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

			int returnValue = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// There is no length check in this method: if updateValues is shorter than
					// codes, indexing throws inside the loop and the transaction rolls back.
					helper.BeginTransaction();
					int index = 0;
					// Each code selects its rows by the code column, and the value at the same
					// position in updateValues is written to updateField.
					foreach (string code in codes)
					{
						// The update is keyed on the code column, so one code can update several
						// rows; returnValue adds whatever count SetProperty reports for that code.
						returnValue += tRoleDataInMenDianManager.SetProperty(new KeyValuePair<string, object>(tRoleDataInMenDianEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
						// 记录业务功能日志
						BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index++]);
					}
					helper.CommitTransaction();
				}
				catch (Exception exc)
				{
					helper.RollbackTransaction();
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region 获取属性数组
		/// <summary>
		/// 获取属性数组01
		/// 根据指定的 列值，返回指定的列值数组
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">指定的列名</param>
		/// <param name="values">列值数组</param>
		/// <param name="targetField">指定的列名</param>
		/// <returns>指定的列值数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01"
				+ "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

			string[] returnValue;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// Returns the targetField values of every row whose fieldName column holds one
					// of values.
					returnValue = tRoleDataInMenDianManager.GetProperties(fieldName, values, targetField);
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 获取属性数组02 
		/// 根据指定的条件参数，返回指定的列值数组
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">条件参数</param>
		/// <param name="targetField">指定的列名</param>
		/// <returns>指定的列值数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02"
				+ "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

			string[] returnValue;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// All pairs in whereParameters form the row selection; one targetField value
					// is returned for each matching row.
					returnValue = tRoleDataInMenDianManager.GetProperties(whereParameters, targetField);
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region 新增、更新、删除
		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体信息</param>
		/// <param name="statusCode">状态编码</param>
		/// <param name="statusMessage">状态消息</param>
		/// <returns>Id</returns>
		public string Add(BaseUserInfo userInfo, tRoleDataInMenDianEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

			// Stays empty unless AddEntity returns, because any failure leaves the method through
			// a throw.
			string returnValue = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// The manager inserts the entity and returns the new row's Id, which becomes
					// the method's result and is written to the business log.
					returnValue = tRoleDataInMenDianManager.AddEntity(entity);
					// The status code is set only after a successful insert, and statusMessage is
					// derived from it by the manager.
					statusCode = StatusCode.OKAdd.ToString();
					statusMessage = tRoleDataInMenDianManager.GetStateMessage(statusCode);
					// 记录业务功能日志
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体信息</param>
		/// <param name="statusCode">状态编码</param>
		/// <param name="statusMessage">状态消息</param>
		/// <returns>影响行数</returns>
		public int Update(BaseUserInfo userInfo, tRoleDataInMenDianEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

			int returnValue = 0;
			statusCode = string.Empty;
			// Declared outside the try so it stays assigned across the nested blocks; it holds the
			// update description that goes into the business log.
			string userLog = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// Built before UpdateEntity so it is taken while the stored row still has its
					// old values.
					userLog = tRoleDataInMenDianManager.GetUpdateLog(entity);
					// Runs without a transaction, so the update is kept even if the later log call
					// fails; returnValue is the affected-row count.
					returnValue = tRoleDataInMenDianManager.UpdateEntity(entity);
					statusCode = StatusCode.OKUpdate.ToString();
					statusMessage = tRoleDataInMenDianManager.GetStateMessage(statusCode);
					// 记录业务功能日志
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + userLog);
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region 置删除
		/// <summary>
		/// 置删除状态01
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">主键(Id)</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01"
				+ "，Id（" + id + "）");

			int returnValue = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

				// The business log entry for this method is written above, before the soft delete
				// is attempted, so it exists even when the delete fails.
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					returnValue = tRoleDataInMenDianManager.SetDeleted(id);
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}

			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		/// <summary>
		/// 置删除状态02
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">自定义参数</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02"
				+ "，条件：" + parameter.Key + "=" + parameter.Value.ToString());

			int returnValue = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// The single pair is wrapped in a one-element array so the manager's
					// multi-condition SetDeleted can be reused.
					returnValue = tRoleDataInMenDianManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		/// <summary>
		/// 置删除状态03
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">自定义参数集合</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03"
				+ "，参数：" + ConvertUtil.ParametersToString(parameters));

			int returnValue = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// All pairs are passed together as the delete condition; the count of marked
					// rows is returned.
					returnValue = tRoleDataInMenDianManager.SetDeleted(parameters);
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 按编号置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>影响行数</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode"
				+ "，Code（" + code + "）");

			int returnValue = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// Rows are selected by the code column through a one-element condition array;
					// unlike the other single deletes, the business log is written after the
					// delete succeeds.
					returnValue = tRoleDataInMenDianManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRoleDataInMenDianEntity.FieldCode, code) });
					// 记录业务功能日志
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
				}
				catch (Exception exc)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region 批量操作
		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体集合</param>
		/// <param name="statusCode">状态编码</param>
		/// <param name="statusMessage">状态消息</param>
		/// <returns>Id</returns>
		public string BatchAdd(BaseUserInfo userInfo, tRoleDataInMenDianEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

			// Overwritten on each insert, so the method returns only the Id of the last entity
			// added; for an empty array it stays empty while the status still reports a successful
			// add.
			string returnValue = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					// One transaction covers the whole batch, so either every entity is inserted
					// or none are.
					helper.BeginTransaction();
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					foreach (tRoleDataInMenDianEntity entity in entities)
					{
						// A failing insert jumps to the catch, which rolls back the inserts made
						// earlier in the loop.
						returnValue = tRoleDataInMenDianManager.AddEntity(entity);
						// 记录业务功能日志
						BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), 
							"Id（" + returnValue + "）");
					}
					// The status is set before the commit, but the method only returns it if the
					// commit also succeeds.
					statusCode = StatusCode.OKAdd.ToString();
					statusMessage = tRoleDataInMenDianManager.GetStateMessage(statusCode);
					// Committed only after every entity has been inserted and logged.
					helper.CommitTransaction();
				}
				catch (Exception exc)
				{
					helper.RollbackTransaction();
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体集合</param>
		/// <param name="statusCode">状态编码</param>
		/// <param name="statusMessage">状态消息</param>
		/// <returns>影响行数</returns>
		public int BatchUpdate(BaseUserInfo userInfo, tRoleDataInMenDianEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

			int returnValue = 0;
			statusCode = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					helper.BeginTransaction();
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// Each entity is updated in turn inside the same transaction, so a failure on
					// any entity rolls back the ones already updated.
					foreach (tRoleDataInMenDianEntity entity in entities)
					{
						string userLog = tRoleDataInMenDianManager.GetUpdateLog(entity);
						// The counts add up, for example 4 entities each updating 1 row give 4.
						returnValue += tRoleDataInMenDianManager.UpdateEntity(entity);
						// 记录业务功能日志
						BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + userLog);
					}
					statusCode = StatusCode.OKUpdate.ToString();
					statusMessage = tRoleDataInMenDianManager.GetStateMessage(statusCode);
					helper.CommitTransaction();
				}
				catch (Exception exc)
				{
					helper.RollbackTransaction();
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 批量置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">Id 数组</param>
		/// <returns>影响行数</returns>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete"
				+ "，批量设置删除标志 " + "ids：" + string.Join(",", ids));

			int returnValue = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 记录业务功能日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// The whole delete is a single manager call, wrapped in a transaction so it is
					// applied in full or not at all.
					helper.BeginTransaction();
					// The business log entry for this batch was written before this point, so it
					// lists the ids even if the delete is rolled back.
					returnValue = tRoleDataInMenDianManager.SetDeleted(ids);
					helper.CommitTransaction();
				}
				catch (Exception exc)
				{
					helper.RollbackTransaction();
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 按编号批量置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">编号数组</param>
		/// <returns>影响行数</returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// 开始记录操作日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes"
				+ "，Code：" + string.Join(",", codes));

			int returnValue = 0;
			// Filled from the lookup below and used for both the delete and the log entry.
			string[] ids = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			try
			{
				dbHelper.Open(UserCenterDbConnection);

				using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				try
				{
					helper.Open(BusinessDbConnection);
					tRoleDataInMenDianManager tRoleDataInMenDianManager = new tRoleDataInMenDianManager(helper, userInfo);
					// Codes are turned into Ids before the transaction begins; codes with no
					// matching row simply yield no Id.
					ids = tRoleDataInMenDianManager.GetProperties(tRoleDataInMenDianEntity.FieldCode, codes, tRoleDataInMenDianEntity.FieldId);

					// Only the soft delete itself runs inside the transaction.
					helper.BeginTransaction();
					returnValue = tRoleDataInMenDianManager.SetDeleted(ids);
					// The log entry is written only after the commit, so a failed batch leaves no
					// business log entry for it.
					helper.CommitTransaction();
					// 记录业务功能日志
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
				}
				catch (Exception exc)
				{
					helper.RollbackTransaction();
					BaseExceptionManager.LogException(dbHelper, userInfo, exc);
					throw exc;
				}
				finally
				{
					helper.Close();
				}
			}
			catch (Exception exc)
			{
				BaseExceptionManager.LogException(dbHelper, userInfo, exc);
				throw exc;
			}
			finally
			{
				dbHelper.Close();
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion
	}
}
