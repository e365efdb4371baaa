/*
 * Serves the room-status stock table tRoomUseInDate as a WCF service, and the class-level service
 * behavior returns exception details to callers. Most methods share one shape: a LogUtil trace, a
 * debug timer, a user-center helper for access and exception logs, and a separate business helper
 * for the data. The work goes to tRoomUseInDateManager or DbLogic, and both helpers are closed in
 * finally blocks. Calls share no mutable state, since each builds its own helpers and manager. The
 * methods at the end move room counters in tRoomTypeUseInDate inside one business transaction and
 * treat an update that changes no row as a refusal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using DotNet.Utilities;
using DotNet.Business.OneCard;
using DotNet.Business.OneCard;
using System.ServiceModel;
using System.Reflection;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tRoomUseInDateService
	/// 房态库存表
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class tRoomUseInDateService : MarshalByRefObject, ItRoomUseInDateService, ItRoomUseInDateServiceAuto
	{
		/// <summary>
		/// Service label written into every BaseLogManager entry and every LogUtil trace of this
		/// class, so changing it changes the service name recorded in all of those rows.
		/// </summary>
		private string serviceName = "tRoomUseInDate";
		/// <summary>
		/// Connection string for the user-center database. Here it only receives access entries
		/// from BaseLogManager and error entries from BaseExceptionManager. It is read from
		/// BaseSystemInfo when the instance is constructed.
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		/// <summary>
		/// Connection string for the business database that holds the room tables; every read and
		/// write of room data in this class goes through a helper opened on it.
		/// </summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

		#region 构造函数 -- tRoomUseInDateService()
		/// <summary>
		/// tRoomUseInDateService 构造函数
		/// </summary>
		public tRoomUseInDateService()
		{
		}
		#endregion

		#region 获取数据表 -- DataTable GetDataTable(... ... ...)
		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="fieldName">列名</param>
		/// <param name="values">条件数组（相当于 SQL 语句中的 IN(...,...)）</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// The returned start value must be handed back to EndDebug at the end of the method.
			// When an exception escapes, EndDebug is never reached, so only calls that return
			// normally close their timing.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// The trace is built before any connection opens. A null userInfo throws
			// NullReferenceException on RealName and a null values array makes string.Join throw
			// ArgumentNullException, so neither reaches the database. An empty array logs as "in
			// ()" and proceeds.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：" + "*" + "，条件：" + fieldName + " in (" + string.Join(",", values) +")" );
			// Placeholder carrying the entity table name; on every normal return it has been
			// replaced by the table the manager produced.
			DataTable resultTable = new DataTable(tRoomUseInDateEntity.TableName);
			// The user-center helper is opened first and stays open for the whole call, because
			// the error handlers of the nested business block write their logs through it.
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					// The access entry is written before the business query runs, so a request is
					// recorded even when the query later throws.
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

					// Second helper, possibly for a different database type. The two connections
					// are independent, so nothing written to the user center takes part in any
					// business transaction.
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// The manager is bound to this open business helper and to the calling
							// user, and lives only for this call.
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// Returns the rows whose fieldName column holds one of values, always
							// ordered by the entity's sort-code column; this overload gives the
							// caller no way to choose the order.
							resultTable = tRoomUseInDateManager.GetDataTable(fieldName, values, tRoomUseInDateEntity.FieldSortCode);
							// The table name is set again after the query so the returned
							// DataTable carries the entity's table name whatever name the manager
							// gave it.
							resultTable.TableName = tRoomUseInDateEntity.TableName;
						}
						catch (Exception ex)
						{
							// The user-center helper is still open here, because the outer block
							// closes it only in its own finally, so the error can be logged on it
							// before being rethrown.
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							// Runs on success and on failure, so the business connection is
							// released before control leaves the inner using block.
							dbHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					// Closed after the business helper, the reverse of the order in which they
					// were opened.
					userCenterDBHelper.Close();
				}
			}
			// Reached only when no exception escaped; the table is then returned with its name
			// already set.
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return resultTable;
		}

		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="selectField">指定列名（默认为 *）</param>
		/// <param name="whereSql">过滤条件（默认为 whereSql）</param>
		/// <param name="sort">排序方式（默认为 SortCode）</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			// Same timing and logging pattern as the IN-list overload; only the query shape
			// differs.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// selectField, whereSql and sort are optional and may be null; null values appear as
			// empty text in the trace.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
			// Example: a null or empty sort becomes tRoomUseInDateEntity.FieldSortCode, while any
			// non-empty sort text from the caller is passed on unchanged.
			if (string.IsNullOrEmpty(sort))
			{
				sort = tRoomUseInDateEntity.FieldSortCode;
			}
			DataTable resultTable = new DataTable(tRoomUseInDateEntity.TableName);
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					// Logged under its own fixed label, which keeps this overload apart from the
					// other two GetDataTable variants in the access log.
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// selectField and whereSql reach the manager exactly as given,
							// including null; only sort has been defaulted by this method.
							resultTable = tRoomUseInDateManager.GetDataTable(selectField, whereSql, sort);
							// Table name forced to the entity name, as in the other overloads, so
							// callers can rely on it.
							resultTable.TableName = tRoomUseInDateEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return resultTable;
		}

		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="selectField">指定列名（默认为 *）</param>
		/// <param name="parameters">过滤条件（默认为 parameters）</param>
		/// <param name="sort">排序方式（默认为 SortCode）</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// ConvertUtil.ParametersToString only renders the condition list for the trace; the
			// list itself is passed to the manager unchanged.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
			// Same default as the whereSql overload: an empty sort falls back to the entity's
			// sort-code column.
			if (string.IsNullOrEmpty(sort))
			{
				sort = tRoomUseInDateEntity.FieldSortCode;
			}
			DataTable resultTable = new DataTable(tRoomUseInDateEntity.TableName);
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// Conditions travel as key/value pairs instead of SQL text, together
							// with the optional column list and the sort defaulted above.
							resultTable = tRoomUseInDateManager.GetDataTable(selectField, parameters, sort);
							resultTable.TableName = tRoomUseInDateEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return resultTable;
		}
		#endregion

		#region 获取分页数据表 -- DataTable GetDataTableByPage(...)
		/// <summary>
		/// 获取分页数据表
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="recordCount">记录总数</param>
		/// <param name="sort">排序方式（默认为 CodeSort）</param>
		/// <param name="pageIndex">当前页码</param>
		/// <param name="pageSize">页大小</param>
		/// <param name="selectField">指定列名（默认为 *）</param>
		/// <param name="whereSql">过滤条件（默认为 whereSql）</param>
		/// <param name="group">分组方式</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// Unlike the GetDataTable overloads, sort gets no default here, so a null or empty
			// sort reaches DbLogic as it is.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
			DataTable resultTable = new DataTable(tRoomUseInDateEntity.TableName);
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					// Access entry written before the page query, as in the other read methods.
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// Paging does not use the manager. It calls DbLogic directly with the
							// entity table name and the Id column as key. recordCount is assigned
							// only by this call.
							resultTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tRoomUseInDateEntity.TableName, tRoomUseInDateEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							// The table name is set again after DbLogic returns, matching what the
							// non-paged reads return.
							resultTable.TableName = tRoomUseInDateEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return resultTable;
		}
		#endregion

		#region 获取实体 -- tRoomUseInDateEntity GetEntity(Id)
		/// <summary>
		/// 获取实体
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="id">主键编号</param>
		/// <returns>实体</returns>
		public tRoomUseInDateEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// The trace includes the requested id, so a lookup can be traced even when the entity
			// comes back empty.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
			// Stays null until the manager returns; whatever the manager gives for an unknown id
			// is handed to the caller unchanged.
			tRoomUseInDateEntity tRoomUseInDateEntity = null;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// Reads the entity by primary key on the business connection; no
							// transaction is involved for this single read.
							tRoomUseInDateEntity = tRoomUseInDateManager.GetEntity(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return tRoomUseInDateEntity;
		}
		#endregion

		#region 获取实体 -- ItRoomUseInDateService GetEntityByCode(Code)
		/// <summary>
		/// 获取实体
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="code">编号</param>
		/// <returns>实体</returns>
		public tRoomUseInDateEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// The trace uses the reflected method name, while the access entry below uses a fixed
			// label.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + MethodInfo.GetCurrentMethod().Name + "，获取实体 Code：" + code);
			tRoomUseInDateEntity tRoomUseInDateEntity = null;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// Lookup by the Code column instead of the primary key; the manager's
							// result, or null if it gives none, is returned as is.
							tRoomUseInDateEntity = tRoomUseInDateManager.GetEntityByCode(code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return tRoomUseInDateEntity;
		}

		/// <summary>
		/// 根据 Code 获取 Id
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="code">编码</param>
		/// <returns>编号</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// Trace written before any connection opens; a null userInfo fails here.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + MethodInfo.GetCurrentMethod().Name + "，根据 Code：" + code + "，获取 Id" );
			string tRoomUseInDateId;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// Reads the Id column of the row selected by the single condition Code
							// = code and returns the manager's string result.
							tRoomUseInDateId = tRoomUseInDateManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInDateEntity.FieldCode, code), tRoomUseInDateEntity.FieldId);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return tRoomUseInDateId;
		}

		/// <summary>
		/// 根据 Code 获取 Name
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="code">编码</param>
		/// <returns>编号</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + MethodInfo.GetCurrentMethod().Name + "，根据 Code：" + code + "，获取 Name" );
			string tRoomUseInDateName;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// Same single-pair lookup on Code as GetIdByCode, but reading the Name
							// column.
							tRoomUseInDateName = tRoomUseInDateManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInDateEntity.FieldCode, code), tRoomUseInDateEntity.FieldName);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return tRoomUseInDateName;
		}

		/// <summary>
		/// 根据 Id 获取 Name
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="Id">编码</param>
		/// <returns>编号</returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + MethodInfo.GetCurrentMethod().Name + "，根据 Id：" + Id + "，获取 Name" );
			string tRoomUseInDateName;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// The condition is on the Id column and the Name column is read, which
							// makes this the Id-to-Name counterpart of GetNameByCode.
							tRoomUseInDateName = tRoomUseInDateManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInDateEntity.FieldId, Id), tRoomUseInDateEntity.FieldName);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return tRoomUseInDateName;
		}
		#endregion

		#region 获取属性值 -- string GetProperty(id, targetField)
		/// <summary>
		/// 获取列值
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="targetField">目标列名</param>
		/// <param name="id">条件主键编号</param>
		/// <returns>列值</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// Trace written before any connection opens, with both the id and the requested
			// column.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
			string propertyVaule;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// General form of GetNameById: the condition is fixed to the Id column
							// and targetField names the column to read.
							propertyVaule = tRoomUseInDateManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInDateEntity.FieldId, id), targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return propertyVaule;
		}

		/// <summary>
		/// 获取列值
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="targetField">列名</param>
		/// <param name="parameter">条件</param>
		/// <returns>全部组合的列值</returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// parameter.Value.ToString() runs before any connection opens, so a pair with a null
			// Value throws NullReferenceException here and nothing reaches the user-center log.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			string propertyVaule;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// The caller chooses both the condition column and the target column;
							// the pair is passed to the manager as given.
							propertyVaule = tRoomUseInDateManager.GetProperty(parameter, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return propertyVaule;
		}

		/// <summary>
		/// 取列的全部组合值
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="targetField">列名</param>
		/// <param name="parameters">条件</param>
		/// <returns>全部组合的列值</returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// The whole condition list is rendered into the trace; null handling of the list is
			// left to ConvertUtil.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			string propertyVaule;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// The list is passed to the manager intact, and the manager alone
							// decides how the conditions combine and how the result string is
							// formed.
							propertyVaule = tRoomUseInDateManager.GetProperty(parameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return propertyVaule;
		}
		#endregion

		#region 设置属性值 -- int SetProperty(...)
		/// <summary>
		/// 设置指定记录的列值
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="id">编号</param>
		/// <param name="parameters">参数值</param>
		/// <returns>影响记录数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// The trace names the id and the rendered parameter list before any database work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
			int returnValue = 0;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// No access entry is written at this point; for writes the log entry comes
					// after the change succeeded.
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// GetUpdateLog runs before SetProperty, so whatever it reads from the
							// database, it sees the row as it was before this call changed it;
							// swapping the two lines would make it describe the already-changed
							// row.
							string updateLog = tRoomUseInDateManager.GetUpdateLog(id, parameters);
							// returnValue takes the manager's affected-row count for this single
							// id.
							returnValue = tRoomUseInDateManager.SetProperty(id, parameters);
							// The update entry is written only after SetProperty returned, so a
							// failed update leaves an error entry but no update entry; it records
							// the id and the change text.
							BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置指定记录的列值
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="whereParameter">条件</param>
		/// <param name="parameters">参数值</param>
		/// <returns>影响记录数</returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// Both the condition pair and the new values are rendered into the trace before any
			// database work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int returnValue = 0;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// The condition is first resolved to one Id, and the update then
							// targets that Id only, so the change log and the update refer to the
							// same row.
							string id = tRoomUseInDateManager.GetProperty(whereParameter, tRoomUseInDateEntity.FieldId);
							// As in the id overload, the change text is taken before the write.
							string updateLog = tRoomUseInDateManager.GetUpdateLog(id, parameters);
							returnValue = tRoomUseInDateManager.SetProperty(id, parameters);
							// Written only after the update returned, with the resolved Id rather
							// than the caller's condition.
							BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置指定记录的列值
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="whereParameters">条件</param>
		/// <param name="parameters">参数值</param>
		/// <returns>影响记录数</returns>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int returnValue = 0;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// Ids matching the condition list are fetched first. Each one then
							// gets its own change log, update and log entry. No transaction is
							// begun in this overload, so the per-id updates are not grouped into
							// one unit.
							string[] ids = tRoomUseInDateManager.GetProperties(whereParameters, tRoomUseInDateEntity.FieldId);
							foreach (var id in ids)
							{
								string updateLog = tRoomUseInDateManager.GetUpdateLog(id, parameters);
								// Counts are summed across Ids. Example: three matching Ids that
								// each update one row return 3.
								returnValue += tRoomUseInDateManager.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置指定记录的列值
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="name">列名</param>
		/// <param name="values">列值</param>
		/// <param name="parameter">参数值</param>
		/// <returns>影响记录数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
			int returnValue = 0;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// The transaction covers the Id lookup and all updates, so an error on
							// any Id rolls back the earlier ones. The user-center entries written
							// in the loop are on the other connection and are not part of it.
							dbHelper.BeginTransaction();
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// Ids are those of rows whose name column holds any of values; if the
							// lookup yields no Ids the loop never runs and the method commits and
							// returns 0.
							string[] ids = tRoomUseInDateManager.GetProperties(name, values, tRoomUseInDateEntity.FieldId);
							foreach (var id in ids)
							{
								string updateLog = tRoomUseInDateManager.GetUpdateLog(id, parameter);
								// Uses the manager's single-pair SetProperty, so each matching row
								// gets the same one column change.
								returnValue += tRoomUseInDateManager.SetProperty(id, parameter);
								BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Rollback comes before the error is logged and rethrown, so no part
							// of this call's updates is committed.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置指定记录的列值
		/// </summary>
		/// <param name="userInfo">用户登录信息</param>
		/// <param name="name">列名</param>
		/// <param name="values">列值</param>
		/// <param name="parameters">参数值</param>
		/// <returns>影响记录数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// string.Join throws on a null values array, so that case fails before any connection
			// opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int returnValue = 0;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// Same transaction scope as the single-pair overload: lookup, every
							// update and the commit happen on this helper.
							dbHelper.BeginTransaction();
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							string[] ids = null;
							// name is compared in lower case with "id". For "Id" or "ID" the
							// values are taken as Ids directly and no lookup query runs; any other
							// column is first resolved to Ids. A null name throws at ToLower.
							if (name.ToLower() != "id")
							{
								ids = tRoomUseInDateManager.GetProperties(name, values, tRoomUseInDateEntity.FieldId);
							}
							else
							{
								// Each value becomes its ToString text and a null value becomes a
								// null id that is still passed on. Example: values {5, "A7"} give
								// ids "5" and "A7".
								ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
							}
							foreach (var id in ids)
							{
								string updateLog = tRoomUseInDateManager.GetUpdateLog(id, parameters);
								// Affected counts are summed over all ids, and each id gets its
								// own update entry in the user-center log.
								returnValue += tRoomUseInDateManager.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 按编号设置数据
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="ids">编号（以逗号分隔）</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">更新列值（以逗号分隔）</param>
		/// <returns>影响行数</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// Both arrays are joined into the trace, so a null ids or updateValues array throws
			// before any connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + MethodInfo.GetCurrentMethod().Name + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			int returnValue = 0;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					// A start entry is written before any update, so the log shows the attempt
					// even when the batch later fails.
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// ids and updateValues are paired by position, so their lengths must
							// match. The check runs before the transaction begins. Example: ids
							// {a,b} with updateValues {1} is refused, while ids {a,b} with {1,2}
							// sets a to 1 and b to 2.
							if (ids.Length != updateValues.Length)
							{
								Exception ex = new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
								throw ex;
							}
							dbHelper.BeginTransaction();
							// i walks updateValues in step with the foreach over ids; it must
							// advance once per id to keep the pairs aligned.
							int i = 0;
							foreach (string id in ids)
							{
								// Change text is built for the single column and value before the
								// write, as in the other SetProperty paths.
								string updateLog = tRoomUseInDateManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
								returnValue += tRoomUseInDateManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
								BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
								i++;
							}
							// Commit only after every pair was written; any error in the loop
							// leads to the rollback below instead.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 按编号设置数据
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="codes">编号（以逗号分隔）</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">更新列值（以逗号分隔）</param>
		/// <returns>影响行数</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// The trace lists the codes and values; null arrays throw at string.Join before any
			// connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + MethodInfo.GetCurrentMethod().Name + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			int returnValue = 0;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// No length check is made here. If updateValues is shorter than codes,
							// updateValues[i] throws IndexOutOfRangeException and the transaction
							// is rolled back, while extra values are ignored.
							dbHelper.BeginTransaction();
							int i = 0;
							foreach (string code in codes)
							{
								// Updates by the Code column directly through the manager's
								// pair-based SetProperty, with no Id lookup and no before-write
								// change text; the entry just records the code, column and new
								// value.
								returnValue += tRoomUseInDateManager.SetProperty(new KeyValuePair<string, object>(tRoomUseInDateEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
								BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：" + "Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
								i++;
							}
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region 获取列值数组 -- string[] GetProperties(userInfo, field, values, targetField)
		/// <summary>
		/// 获取列值数组
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="fieldName">列名</param>
		/// <param name="values">列值数组</param>
		/// <param name="targetField">列名</param>
		/// <returns>列值数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// Trace written first; a null values array throws at string.Join before any database
			// work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
			string[] propertyVaules;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// Returns the targetField values of rows whose fieldName column holds
							// any of values, exactly as the manager produces them.
							propertyVaules = tRoomUseInDateManager.GetProperties(fieldName, values, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return propertyVaules;
		}

		/// <summary>
		/// 取列值数组
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="whereParameters">查询条件</param>
		/// <param name="targetField">列名</param>
		/// <returns>列值数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			string[] propertyVaules;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// Same as the IN-list form but with a key/value condition list, passed
							// to the manager unchanged.
							propertyVaules = tRoomUseInDateManager.GetProperties(whereParameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return propertyVaules;
		}
		#endregion

		#region 保存新增 -- string Add(BaseUserInfo userInfo, tRoomUseInDateEntity entity, ...)
		/// <summary>
		/// 新增保存
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">状态码</param>
		/// <param name="statusMessage">状态描述</param>
		/// <returns>主键</returns>
		public string Add(BaseUserInfo userInfo, tRoomUseInDateEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + MethodInfo.GetCurrentMethod().Name);
			// Starts empty and is set only once AddEntity has returned the new key.
			string resultId = string.Empty;
			// statusCode stays empty unless the insert succeeds; callers only see it on a normal
			// return, where it is always OK.
			statusCode = string.Empty;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// resultId is the key the manager reports for the inserted row; no
							// transaction wraps this single insert.
							resultId = tRoomUseInDateManager.AddEntity(entity);
							statusCode = StatusCode.OK.ToString();
							// statusMessage is the manager's text for the status code just set.
							statusMessage = tRoomUseInDateManager.GetStateMessage(statusCode);
							// The insert entry is written only after the row was added and carries
							// the new key.
							BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + resultId + ")");
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return resultId;
		}

		/// <summary>
		/// 更新保存
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="entity">实体</param>
		/// <returns>影响行数</returns>
		public int Update(BaseUserInfo userInfo, tRoomUseInDateEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + MethodInfo.GetCurrentMethod().Name);
			int returnValue = 0;
			statusCode = string.Empty;
			string updateLog = string.Empty;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// The change text is built before UpdateEntity runs, so it is taken
							// from the state before this call wrote anything.
							updateLog = tRoomUseInDateManager.GetUpdateLog(entity);
							returnValue = tRoomUseInDateManager.UpdateEntity(entity);
							// OKUpdate is set only after UpdateEntity returned; the affected-row
							// count itself is not checked, so zero rows still report OKUpdate.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = tRoomUseInDateManager.GetStateMessage(statusCode);
							BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region 删除数据 -- int Delete(userInfo, id)
		/// <summary>
		/// 设置一条数据为删除状态
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="id">编号</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted01" + "，Id（" + id + "）");
			int returnValue = 0;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					// For deletes the access entry, with the id, is written before the business
					// call, so the attempt is logged even if marking fails.
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// Marks the row with this primary key through the manager rather than
							// issuing a delete from this class.
							returnValue = tRoomUseInDateManager.SetDeleted(id, false);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置一条数据为删除状态
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="parameter">条件</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// A pair with a null Value throws NullReferenceException at ToString here, before any
			// connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			int returnValue = 0;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// The single pair is wrapped in a one-element array so that the
							// manager's array-based SetDeleted is used.
							returnValue = tRoomUseInDateManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置一条数据为删除状态
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="parameters">设置删除条件</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
			int returnValue = 0;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					// The rendered condition list is written to the access log before the business
					// call.
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// The condition list goes to the manager intact, with the same second
							// argument as the id overload.
							returnValue = tRoomUseInDateManager.SetDeleted(parameters, false);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 按主键设置删除标志
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="code">主键</param>
		/// <returns>影响行数</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + MethodInfo.GetCurrentMethod().Name + "，Code（" + code + "）");
			int returnValue = 0;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// The condition is Code = code, wrapped as a one-element array. Unlike
							// the other SetDeleted overloads, the entry is written only after the
							// manager returned.
							returnValue = tRoomUseInDateManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRoomUseInDateEntity.FieldCode, code) });
							BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 事务方式批量插入记录数组
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="entities">实体数组</param>
		/// <param name="statusCode">状态码</param>
		/// <param name="statusMessage">状态描述</param>
		/// <returns></returns>
		public string BatchAdd(BaseUserInfo userInfo, tRoomUseInDateEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + MethodInfo.GetCurrentMethod().Name);
			string result = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// One transaction covers every insert, so a failure on any entity
							// leaves none of them committed.
							dbHelper.BeginTransaction();
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							foreach (tRoomUseInDateEntity entity in entities)
							{
								// result is overwritten on each pass, so the method returns only
								// the last new key; an empty array commits nothing and returns an
								// empty string with status OK.
								result = tRoomUseInDateManager.AddEntity(entity);
								// One entry per inserted entity, carrying its new key.
								BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
							}
							// Status is set after the loop and before the commit; a commit failure
							// goes to the catch, which sets nothing further.
							statusCode = StatusCode.OK.ToString();
							statusMessage = tRoomUseInDateManager.GetStateMessage(statusCode);
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 事务批量修改记录数组
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="entities">实体数组</param>
		/// <param name="statusCode">状态码</param>
		/// <param name="statusMessage">状态描述</param>
		/// <returns></returns>
		public int BatchUpdate(BaseUserInfo userInfo, tRoomUseInDateEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + MethodInfo.GetCurrentMethod().Name);
			int result = 0;
			statusCode = string.Empty;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							dbHelper.BeginTransaction();
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							foreach (tRoomUseInDateEntity entity in entities)
							{
								// Change text is taken per entity before that entity is written,
								// inside the transaction.
								string updateLog = tRoomUseInDateManager.GetUpdateLog(entity);
								// Affected counts are summed across entities. Example: two
								// entities each updating one row return 2.
								result += tRoomUseInDateManager.UpdateEntity(entity);
								BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
							}
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = tRoomUseInDateManager.GetStateMessage(statusCode);
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 事务批量删除主键记录
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="ids">主键编号</param>
		/// <returns></returns>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + MethodInfo.GetCurrentMethod().Name + "，批量设置删除标志 ids：" + string.Join(",", ids));
			int returnValue = 0;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					// The entry lists all requested ids and is written before any row is marked.
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// The transaction wraps a single manager call, so all ids are marked
							// together or, on error, none.
							dbHelper.BeginTransaction();
							returnValue = tRoomUseInDateManager.SetDeleted(ids, false);
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 按主键设置删除标志
		/// </summary>
		/// <param name="userInfo">登录用户</param>
		/// <param name="codes">主键</param>
		/// <returns></returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + MethodInfo.GetCurrentMethod().Name + "，Code：" + string.Join(",", codes));
			int returnValue = 0;
			string[] ids = null;
			using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
							// Codes are turned into Ids of matching rows before the transaction
							// begins; only the marking step is inside it.
							ids = tRoomUseInDateManager.GetProperties(tRoomUseInDateEntity.FieldCode, codes, tRoomUseInDateEntity.FieldId);
							dbHelper.BeginTransaction();
							returnValue = tRoomUseInDateManager.SetDeleted(ids, false);
							dbHelper.CommitTransaction();
							// The entry lists the resolved Ids, not the codes, and is written only
							// after the commit succeeded.
							BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

	    #region  业务接口：
	    #region  业务函数：
        /// <summary>
        ///  增加房态库存明细
        /// </summary>
        /// <param name="tRoomAllLst"></param>
        /// <returns></returns>
		public bool RoomUseStock(BaseUserInfo userInfo, List<tRoomAll> tRoomAllLst,out string statusMessage)
		{
            // ret becomes true only after a full commit. These business methods write no trace,
            // timing or user-center entries, and errors are only rethrown.
            bool ret=false;
            // Empty on success. It is set to a reason only on the two refusal paths, duplicate
            // request and stock shortage.
            statusMessage = "";
			using(IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
				    userCenterDBHelper.Open(UserCenterDbConnection);
					
					using(IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
                            // Counts rooms per merchant and room type whose DeletionStateCode is
                            // null or 0 and whose State is 0. This capacity table is read once,
                            // before the transaction starts, and reused for every item.
                            string sql = "select MerchantID,RoomTypeID,count(id) as 房间数 from tRoom where ISNULL(DeletionStateCode,0)=0 and State=0  group by MerchantID, RoomTypeID";
                            DataTable dt = dbHelper.Fill(sql);
                            // The transaction starts after the capacity read and covers the
                            // duplicate-request flags and all counter updates for the batch.
                            dbHelper.BeginTransaction();
                            string sql2="";
                            for (int i = 0; i < tRoomAllLst.Count; i++)
                            {

                                tRoomAll Lin = tRoomAllLst[i];
                                // Claims the apply record by flipping Enabled from 0 to 1. Zero
                                // rows means it was already enabled or its Id does not exist, so
                                // the batch rolls back as a duplicate request. The flip is inside
                                // the transaction, so a later rollback resets it and the request
                                // can be retried.
                                int ret2 = dbHelper.ExecuteNonQuery("update tRoomUseApplyRecord set Enabled=1 where Enabled=0 and id=" + dbHelper.GetParameter("Id"), new IDbDataParameter[] { dbHelper.MakeParameter("Id", Lin.tRoomUseApplyRecordEntity.Id) });
                                if (ret2 == 0)
                                {
                                    if (dbHelper.InTransaction)
                                        dbHelper.RollbackTransaction();
                                    statusMessage = "重复请求";
                                    return false;
                                }

                                // fs is the room count for this item's merchant and room type. It
                                // stays 0 when the capacity table has no matching row, and then
                                // the guards for types 0 and 1 refuse any positive count.
                                int fs = 0;
                                for (int j = 0; j < dt.Rows.Count; j++)
                                {
                                    // Both sides are compared as strings, so the entity values
                                    // must equal the database text exactly, e.g. "12" matches "12"
                                    // but not "012".
                                    if ((Lin.tRoomUseApplyRecordEntity.RoomTypeID == dt.Rows[j]["RoomTypeID"].ToString())
                                        && (Lin.tRoomUseApplyRecordEntity.MerchantID == dt.Rows[j]["MerchantID"].ToString()))
                                    {
                                        // Convert.ToInt16 caps the room count at 32767; a larger
                                        // count throws OverflowException, which the catch below
                                        // turns into a rollback of the whole batch.
                                        fs =Convert.ToInt16( dt.Rows[j]["房间数"].ToString());
                                        break;
                                    }
                                }


                                // Type 0 adds ICount to UseCount and UseCount1 only while capacity
                                // covers it. Example: fs 10, UseCount 8, ICount 2 passes (10 >=
                                // 10) and UseCount becomes 10. ICount 3 fails (10 >= 11), no row
                                // changes and the batch is refused.
                                if (Lin.tRoomUseApplyRecordEntity.ApplyType == 0)
                                {
                                      sql2 = "update tRoomTypeUseInDate set UseCount =UseCount+" + Lin.tRoomUseApplyRecordEntity.ICount +
                             ",UseCount1 =UseCount1+" + Lin.tRoomUseApplyRecordEntity.ICount + "  where  MerchantID=" + dbHelper.GetParameter("MerchantID")
                           + "  and  RoomTypeID =" + dbHelper.GetParameter("RoomTypeID") + " and UseDate =" + dbHelper.GetParameter("UseDate") + "  and "+fs+">=(UseCount+" + Lin.tRoomUseApplyRecordEntity.ICount + ")";

                                }
                                // Type 1 is the same as type 0 with UseCount2 in place of
                                // UseCount1, under the same capacity guard.
                                if (Lin.tRoomUseApplyRecordEntity.ApplyType == 1)
                                {
                                   sql2 = "update tRoomTypeUseInDate set UseCount =UseCount+" + Lin.tRoomUseApplyRecordEntity.ICount +
                            ",UseCount2 =UseCount2+" + Lin.tRoomUseApplyRecordEntity.ICount + "  where  MerchantID=" + dbHelper.GetParameter("MerchantID")
                           + "  and RoomTypeID =" + dbHelper.GetParameter("RoomTypeID") + " and UseDate =" + dbHelper.GetParameter("UseDate") + "  and " + fs + ">=(UseCount+" + Lin.tRoomUseApplyRecordEntity.ICount + ")";

                                }

                                // Check-in moves ICount from UseCount2 to UseCount1 and leaves
                                // UseCount unchanged, so it needs no capacity guard; it changes no
                                // row only when no counter row exists for that merchant, type and
                                // date.
                                if (Lin.tRoomUseApplyRecordEntity.ApplyType == 2)//入住
                                {
                                    sql2 = "update tRoomTypeUseInDate set UseCount1 =UseCount1+" + Lin.tRoomUseApplyRecordEntity.ICount +
                           ",UseCount2 =UseCount2 -" + Lin.tRoomUseApplyRecordEntity.ICount + "  where  MerchantID=" + dbHelper.GetParameter("MerchantID")
                         + "  and RoomTypeID =" + dbHelper.GetParameter("RoomTypeID") + " and UseDate =" + dbHelper.GetParameter("UseDate") + "   ";

                                }

                                // Check-out releases ICount from both UseCount and UseCount1.
                                if (Lin.tRoomUseApplyRecordEntity.ApplyType == 3)//退房
                                {
                                    sql2 = "update tRoomTypeUseInDate set UseCount =UseCount-" + Lin.tRoomUseApplyRecordEntity.ICount +
                          ",UseCount1 =UseCount1-" + Lin.tRoomUseApplyRecordEntity.ICount + "  where  MerchantID=" + dbHelper.GetParameter("MerchantID")
                        + "  and  RoomTypeID =" + dbHelper.GetParameter("RoomTypeID") + " and UseDate =" + dbHelper.GetParameter("UseDate") + "   ";

                                }

                                // Cancel releases ICount from UseCount and UseCount2. Across types
                                // 0 to 4, each change to UseCount equals the combined change to
                                // UseCount1 and UseCount2.
                                if (Lin.tRoomUseApplyRecordEntity.ApplyType == 4) //取消
                                {
                                    sql2 = "update tRoomTypeUseInDate set UseCount =UseCount-" + Lin.tRoomUseApplyRecordEntity.ICount +
                          ",UseCount2 =UseCount2-" + Lin.tRoomUseApplyRecordEntity.ICount + "  where  MerchantID=" + dbHelper.GetParameter("MerchantID")
                        + "  and  RoomTypeID =" + dbHelper.GetParameter("RoomTypeID") + " and UseDate =" + dbHelper.GetParameter("UseDate") + "   ";


                                }
                                // Merchant, room type and date are bound as parameters, while
                                // ICount and the capacity fs are written into the SQL text itself.
                                IDbDataParameter[] dbParameters = new IDbDataParameter[] {
                                    dbHelper.MakeParameter("MerchantID", Lin.tRoomUseApplyRecordEntity.MerchantID),
                                    dbHelper.MakeParameter("RoomTypeID", Lin.tRoomUseApplyRecordEntity.RoomTypeID),
                                    dbHelper.MakeParameter("UseDate", Lin.tRoomUseApplyRecordEntity.UseDate)
                                };
                                int ret3=dbHelper.ExecuteNonQuery(sql2, dbParameters);
                                // Zero rows means the capacity guard failed or no
                                // tRoomTypeUseInDate row exists for that date. Both get the same
                                // shortage message, and every earlier item of the batch is rolled
                                // back with this one.
                                if (ret3 == 0)
                                {
                                    if (dbHelper.InTransaction)
                                        dbHelper.RollbackTransaction();
                                    statusMessage = "房间库存不足";
                                    return false;
                                }

                                // Items that carry a room-use-in-date entity also have it written
                                // through a manager built on this helper, the one that holds the
                                // open transaction.
                                if (Lin.tRoomUseInDateEntity != null)
                                {
                                    tRoomUseInDateManager tRoomUseInDateManager = new tRoomUseInDateManager(dbHelper, userInfo);
                                    tRoomUseInDateManager.Update(Lin.tRoomUseInDateEntity);
                                }



                            }
                            // Reached only after every item passed both the duplicate check and
                            // its counter update.
                            dbHelper.CommitTransaction();
                            ret = true;

                        }
                        catch (Exception ex)
                        {
                            // The capacity read runs before BeginTransaction, so an error there
                            // reaches this handler with no transaction; the InTransaction check
                            // avoids rolling back one that was never begun.
                            if(dbHelper.InTransaction )
                            dbHelper.RollbackTransaction();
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

					// Rethrown without an entry in the user-center log, unlike the table methods
					// above.
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
            return ret;
		}

        /// <summary>
        /// Stores a booking header and its detail rows together. Both inserts run in one business
        /// transaction, so either all rows exist afterwards or none. statusCode becomes OK only
        /// after commit and statusMessage is always left empty. No stock counters are changed here.
        /// </summary>
        public void BookRoomSavePre(BaseUserInfo userInfo, tRoomUseInBookEntity tRoomUseInBookEntity, List<tRoomUseInBookDetailEntity> tRoomUseInBookDetailEntityLst, out string statusCode, out string statusMessage)
        {
            statusMessage = "";
            statusCode = "";
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction is opened before the header insert, so a failing
                            // detail row also removes the header.
                            dbHelper.BeginTransaction();
                            tRoomUseInBookManager tRoomUseInBookManager = new tRoomUseInBookManager(dbHelper, userInfo);
                            tRoomUseInBookManager.Add(tRoomUseInBookEntity);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(dbHelper, userInfo);
                            // Details are added in list order; an empty list commits the header
                            // alone.
                            foreach (var item in tRoomUseInBookDetailEntityLst)
                                tRoomUseInBookDetailManager.Add(item);
                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OK.ToString();

                        }
                        catch (Exception ex)
                        {
                            // Error is set before the rethrow, and the rollback runs only if the
                            // transaction is still open.
                            statusCode = StatusCode.Error.ToString();
                            if (dbHelper.InTransaction)
                                dbHelper.RollbackTransaction();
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

                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
          

        }

        /// <summary>
        /// Reserves rooms for a booking over date ranges, then saves the booking header, all in one
        /// transaction. Each message adds Count to UseCount and UseCount2 for every date from
        /// BeginUseDate to EndUseDate inclusive, guarded by that message's AllCount.
        /// </summary>
        public void BookRoomSave(BaseUserInfo userInfo, tRoomUseInBookEntity tRoomUseInBookEntity, List<RoomUpdateMsg> RoomUpdateMsgLst, out string statusCode, out string statusMessage)
        {
            statusMessage = "";
            statusCode = "";
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tRoomUseInBookManager tRoomUseInBookManager = new tRoomUseInBookManager(dbHelper, userInfo);
                            foreach (RoomUpdateMsg item in RoomUpdateMsgLst)
                            {
                                // Example for one date: AllCount 5, Count 2 and UseCount 3 passes
                                // (5 >= 5) and UseCount becomes 5, while UseCount 4 fails (5 >= 6)
                                // and that row is left unchanged.
                                string sql = "update tRoomTypeUseInDate set UseCount =UseCount+" + item.Count +",UseCount2 =UseCount2+" + item.Count + "  where  MerchantID=" + dbHelper.GetParameter("MerchantID")
                                + "  and RoomTypeID =" + dbHelper.GetParameter("RoomTypeID") + " and UseDate >=" + dbHelper.GetParameter("BeginUseDate") + " and UseDate <=" + dbHelper.GetParameter("EndUseDate") + "  and " + item.AllCount + ">=(UseCount+" + item.Count + ")";
                               IDbDataParameter[] dbParameters = new IDbDataParameter[] {
                                   dbHelper.MakeParameter("MerchantID", item.MerchantID),
                                   dbHelper.MakeParameter("RoomTypeID", item.RoomType),
                                   dbHelper.MakeParameter("BeginUseDate", item.BeginUseDate),
                                   dbHelper.MakeParameter("EndUseDate", item.EndUseDate)
                               };
                               int ret= dbHelper.ExecuteNonQuery(sql, dbParameters);
                               // Zero means no date row in the range both existed and passed the
                               // guard, so the booking is treated as short of stock.
                               if (ret == 0)
                               {
                                   if (dbHelper.InTransaction)
                                       dbHelper.RollbackTransaction();
                                   // After the rollback the header is marked Enabled -1 with a
                                   // shortage description. It is updated on the same helper, now
                                   // outside any transaction, so this change stays while the
                                   // counter changes are undone. statusCode stays empty on this
                                   // path.
                                   tRoomUseInBookEntity.Enabled = -1;
                                   tRoomUseInBookEntity.Description = "房间库存不足";
                                   tRoomUseInBookManager.Update(tRoomUseInBookEntity);
                               
                                   statusMessage = "房间库存不足";
                                   return;
                               }
                            }

                           
                            // The header is saved as the caller sent it, inside the transaction,
                            // only after every range update succeeded.
                            tRoomUseInBookManager.Update(tRoomUseInBookEntity);
                         
                          
                            dbHelper.CommitTransaction();
                            // OK is set only after the commit, so a commit error leaves Error from
                            // the handler below instead.
                            statusCode = StatusCode.OK.ToString();

                        }
                        catch (Exception ex)
                        {
                            statusCode = StatusCode.Error.ToString();
                            if (dbHelper.InTransaction)
                                dbHelper.RollbackTransaction();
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

                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
           

        }

       
        /// <summary>
        /// Records a room application and moves counters for a date range in one transaction. The
        /// caller's UpdateLst statements run first, and any that changes no row aborts the call
        /// with a shortage message. ApplyType 0 adds RoomCount to UseCount and UseCount1; any other
        /// value adds to UseCount and UseCount2.
        /// </summary>
        public void ApplyRoomSave(BaseUserInfo userInfo, tRoomUseApplyRecordEntity tRoomUseApplyRecordEntity,List<string> UpdateLst,csApplyRoom  Lin,out string statusCode, out string statusMessage)
        {
            statusMessage = "";
            statusCode = "";
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(dbHelper, userInfo);
                            // The record is inserted first, inside the transaction, so any later
                            // refusal rolls it back as well.
                            tRoomUseApplyRecordManager.Add(tRoomUseApplyRecordEntity);
                            for (int i = 0; i < UpdateLst.Count; i++)
                            {
                                // Each statement runs as given with no parameters; a zero count
                                // rolls back the inserted record and all earlier statements.
                                int ret = dbHelper.ExecuteNonQuery(UpdateLst[i]);
                                if (ret == 0)
                                {                                    
                                    if (dbHelper.InTransaction)
                                        dbHelper.RollbackTransaction();
                                    statusMessage = "房间库存不足";
                                    return;
                                }
                            }

                            // One parameter array is built and used by whichever branch runs;
                            // bDate and eDate bound the range inclusively.
                            IDbDataParameter[] dbParameters = new IDbDataParameter[] {
                                dbHelper.MakeParameter("MerchantID", Lin.MerchantID),
                                dbHelper.MakeParameter("RoomTypeID", Lin.RoomType),
                                dbHelper.MakeParameter("BeginDate", Lin.bDate),
                                dbHelper.MakeParameter("EndDate", Lin.eDate)
                            };
                            // These range updates carry no capacity condition. Zero rows here
                            // means no counter row exists in the date range for that merchant and
                            // room type, which is still reported as a stock shortage.
                            if (Lin.ApplyType == 0)
                            {
                                string sql = "update tRoomTypeUseInDate set UseCount =UseCount+" + Lin.RoomCount +
                        ",UseCount1 =UseCount1+" + Lin.RoomCount + "  where  MerchantID=" + dbHelper.GetParameter("MerchantID")
                      + "  and RoomTypeID =" + dbHelper.GetParameter("RoomTypeID") + " and UseDate >=" + dbHelper.GetParameter("BeginDate") + " and UseDate <=" + dbHelper.GetParameter("EndDate") + "  ";

                                int ret = dbHelper.ExecuteNonQuery(sql, dbParameters);
                                if (ret == 0)
                                {
                                    if (dbHelper.InTransaction)
                                        dbHelper.RollbackTransaction();
                                    statusMessage = "房间库存不足";
                                    return;
                                }

                            }
                            else   //预留
                            {
                                // Every ApplyType other than 0 takes this branch and moves the
                                // count into UseCount2.
                                string sql = "update tRoomTypeUseInDate set UseCount =UseCount+" + Lin.RoomCount +
                                ",UseCount2 =UseCount2+" + Lin.RoomCount + "  where  MerchantID=" + dbHelper.GetParameter("MerchantID")
                              + "  and RoomTypeID =" + dbHelper.GetParameter("RoomTypeID") + " and UseDate >=" + dbHelper.GetParameter("BeginDate") + " and UseDate <=" + dbHelper.GetParameter("EndDate") + "  ";

                                int ret2 = dbHelper.ExecuteNonQuery(sql, dbParameters);
                                if (ret2 == 0)
                                {
                                    if (dbHelper.InTransaction)
                                        dbHelper.RollbackTransaction();

                                    statusMessage = "房间库存不足";
                                    return;
                                }
                            }


                            // Commit happens only after the record, every UpdateLst statement and
                            // the range update succeeded; statusCode stays empty on every refusal
                            // path.
                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OK.ToString();

                        }
                        catch (Exception ex)
                        {
                            // Error is set and the open transaction rolled back before the
                            // exception is rethrown to the caller.
                            statusCode = StatusCode.Error.ToString();
                            if (dbHelper.InTransaction)
                                dbHelper.RollbackTransaction();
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

                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }


        }
        #endregion
	    #endregion
	}
}
