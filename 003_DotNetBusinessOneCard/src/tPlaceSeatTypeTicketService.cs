/*
 * Exposes create, read, update and soft-delete operations on the theatre seat-type ticket table as
 * a WCF service, and most methods wrap a single call to tPlaceSeatTypeTicketManager or DbLogic.
 * Each service method follows the same shape: start a debug timer, write a text log line, open a
 * user-center connection for audit and exception records, open a separate business connection for
 * the data work, then close both in finally blocks and stop the timer. Read methods write their
 * audit record before touching business data, while most write methods write it after the change
 * so it can carry a description of what changed. The batch methods, and the SetProperty overloads
 * taking a name and a value array, run their writes inside one business-database transaction that
 * is committed after the loop and rolled back on any exception. Errors are recorded through
 * BaseExceptionManager and then rethrown to the caller, and the WCF behaviour attribute lets
 * exception details travel back in the fault.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 剧场座位类别门票 服务接口
	/// </summary>

	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class tPlaceSeatTypeTicketService : MarshalByRefObject, ItPlaceSeatTypeTicketService, ItPlaceSeatTypeTicketServiceAuto
	{
		/// <summary>
		/// 服务名称
		/// </summary>
		private string serviceName = "tPlaceSeatTypeTicket";

		/// <summary>
		/// 用户中心数据库连接
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

		/// <summary>
		/// 业务数据库连接
		/// </summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

		/// <summary>
		/// The readonly connection-string fields are read from BaseSystemInfo by their initializers
		/// when each instance is built, so a later change to BaseSystemInfo is not seen by an
		/// instance that already exists; the constructor itself adds nothing.
		/// </summary>
		public tPlaceSeatTypeTicketService()
		{
		}

		/// <summary>
		/// 获取数据表(只取基本信息)
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">字段名</param>
		/// <param name="values">值数组</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// StartDebug returns the start marker that EndDebug needs at the end of the method;
			// when an exception escapes, EndDebug is never reached, so only successful calls are
			// closed off.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The text log is written before any connection is opened, so the request is recorded
			// even when the database work fails; string.Join throws ArgumentNullException if
			// values is null, which happens before either connection is created.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
			// This empty named table is only a starting value; on the success path it is replaced
			// by the manager's result, and on failure the method throws instead of returning it.
			DataTable dataTable = new DataTable(tPlaceSeatTypeTicketEntity.TableName);

			// The user-center helper is created first and outlives the business helper, because
			// both the audit write and the exception logging in the inner catch depend on it being
			// open; the using block disposes it even if Open throws.
			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// The user-center connection must be opened before the business connection so
					// that a failure while opening or querying the business database can still be
					// logged through it.
					dbHelperCenter.Open(UserCenterDbConnection);
					// For this read, the audit record is written before the query, so the request
					// is logged even when the query later fails.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
					// A second helper is created for the business database, whose type and
					// connection string can differ from the user-center ones.
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// The business connection is opened inside its own try so that its
							// finally always closes it, including when Open throws.
							dbHelper.Open(BusinessDbConnection);
							// A new manager is built for each call over the business helper just
							// opened, so no manager or connection is shared between service calls.
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// This overload always sorts by FieldSortCode and gives the caller no
							// way to choose the order; fieldName and values form an "in" style
							// condition, as the log line above shows.
							dataTable = tPlaceSeatTypeTicketManager.GetDataTable(fieldName, values, tPlaceSeatTypeTicketEntity.FieldSortCode);
							// The table name is set again after the manager returns, so callers
							// always get a table named after the entity's table; a DataTable sent
							// through a WCF service needs a name to be serialized.
							dataTable.TableName = tPlaceSeatTypeTicketEntity.TableName;
						}
						catch (Exception ex)
						{
							// The exception is written through the user-center helper and then
							// rethrown, so it also passes through the outer catch on its way to
							// the caller.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							// The business connection is closed in finally, so it is released on
							// both success and failure, before the user-center connection is
							// closed.
							dbHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// The outer catch also covers failures that happen outside the inner block,
					// such as opening the user-center connection or writing the audit record.
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					// Closing the user-center connection last matches the order of opening, so the
					// inner catch can use it until the business work is over.
					dbHelperCenter.Close();
				}
			}
			// Reached only when no exception escaped, closing the timing started at the top with
			// the same method handle.
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// On success this is the manager's table, renamed to the entity table name.
			return dataTable;
		}

		/// <summary>
		/// 获取数据表(只取基本信息)
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="selectField">选择的字段</param>
		/// <param name="whereSql">查询条件</param>
		/// <param name="sort">排序</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			// Same timing bracket as the other service methods; the marker from StartDebug must
			// reach EndDebug at the end.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// selectField, whereSql and sort are logged as passed, before the empty-sort default
			// below is applied, so a defaulted sort shows up as empty in this line.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
			// A null or empty sort is replaced with FieldSortCode; any non-empty string, such as a
			// caller's own column list, is passed to the manager unchanged.
			if (String.IsNullOrEmpty(sort))
			{
				sort = tPlaceSeatTypeTicketEntity.FieldSortCode;
			}
			// Starting value only; it is overwritten on success and never returned on failure.
			DataTable dataTable = new DataTable(tPlaceSeatTypeTicketEntity.TableName);

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// The audit record for this read goes in before the query runs, so failed
					// queries are still recorded.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// The manager is created per call on the business helper and is
							// dropped when the method ends.
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// selectField and whereSql may be null and are handed over as text
							// without any change here; only sort has been defaulted.
							dataTable = tPlaceSeatTypeTicketManager.GetDataTable(selectField, whereSql, sort);
							// Renamed after the call so the returned table always carries the
							// entity table name, whatever the manager set.
							dataTable.TableName = tPlaceSeatTypeTicketEntity.TableName;
						}
						catch (Exception ex)
						{
							// Logged through the user-center connection, which is still open
							// because it is closed only in the outer finally.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							// Always closes the business connection, including after a failed
							// query.
							dbHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			// Only reached on success, since every catch rethrows.
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return dataTable;
		}

		/// <summary>
		/// 获取数据表(只取基本信息)
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">传入的参数(参数名和参数值)</param>
		/// <param name="sort">排序</param>
		/// <param name="selectField">获取指定的字段</param>
		/// <returns>数据表(只取基本信息)</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// ConvertUtil.ParametersToString renders the name/value list for the text log; the
			// sort shown is the raw argument, before defaulting.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
			// The same empty-sort rule as the whereSql overload: null or "" becomes FieldSortCode.
			if (String.IsNullOrEmpty(sort))
			{
				sort = tPlaceSeatTypeTicketEntity.FieldSortCode;
			}
			DataTable dataTable = new DataTable(tPlaceSeatTypeTicketEntity.TableName);

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// Written before the query, so the call is audited even if the parameter list
					// produces a failing query.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// Opened after the audit write, so a failure to reach the business
							// database still leaves both an audit record and an exception record.
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// The manager takes selectField before parameters, the reverse of this
							// method's own parameter order, so arguments must be reordered here if
							// either signature changes.
							dataTable = tPlaceSeatTypeTicketManager.GetDataTable(selectField, parameters, sort);
							// Keeps the returned table's name fixed to the entity table name.
							dataTable.TableName = tPlaceSeatTypeTicketEntity.TableName;
						}
						catch (Exception ex)
						{
							// Logs through the user-center connection before the exception is
							// rethrown to the outer handler.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			// Closes the timing bracket on the success path only.
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return dataTable;
		}

		/// <summary>
		/// 获取分页数据表(只取基本信息)
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="recordCount">输出记录总数</param>
		/// <param name="sort">排序；为空表示按编号排序</param>
		/// <param name="pageIndex">页码；0为第一页</param>
		/// <param name="pageSize">页大小</param>
		/// <param name="selectField">选择的字段；为空表示所有字段</param>
		/// <param name="whereSql">WHERE过滤条件，如果中间有单引号(')时，请写两个单引号('')，如：'O''Brien'；为空表示所有记录</param>
		/// <param name="group">分组条件；为空表示无分组</param>
		/// <returns>数据表(只取基本信息)</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The page index is logged as given; group and recordCount are not part of the log
			// line.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
			// Placeholder only; DbLogic's result replaces it when the query succeeds.
			DataTable dataTable = new DataTable(tPlaceSeatTypeTicketEntity.TableName);

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// Audit record goes in before the paging query runs.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// The business connection is opened here, but no manager is created:
							// this method calls DbLogic directly.
							dbHelper.Open(BusinessDbConnection);
							// DbLogic receives the entity table name and FieldId as the key column
							// together with the caller's sort, page and filter values; unlike the
							// non-paged overloads, an empty sort is not replaced here, and
							// recordCount is assigned only by this call, so on failure the
							// exception reaches the caller instead of an unset count.
							dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tPlaceSeatTypeTicketEntity.TableName, tPlaceSeatTypeTicketEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							// Renamed so the page table carries the entity table name like the
							// other read methods.
							dataTable.TableName = tPlaceSeatTypeTicketEntity.TableName;
						}
						catch (Exception ex)
						{
							// The paging failure is logged before being rethrown to the outer
							// handler.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			// Reached only after DbLogic returned, so recordCount has been set.
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return dataTable;
		}

		/// <summary>
		/// 获取实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">键值</param>
		/// <returns>实体</returns>
		public tPlaceSeatTypeTicketEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The id is logged as text; a null id is written as an empty string by concatenation.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
			// The local is named like its type and starts as null; it ends as whatever GetEntity
			// returns, and a failure throws rather than returning this null.
			tPlaceSeatTypeTicketEntity tPlaceSeatTypeTicketEntity = null;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// Audit record written before the lookup.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// The lookup is by key through the manager; what it returns for an
							// unknown id is decided there and passed back unchanged.
							tPlaceSeatTypeTicketEntity = tPlaceSeatTypeTicketManager.GetEntity(id);
						}
						catch (Exception ex)
						{
							// Failure is logged and rethrown; the null start value is never
							// returned in that case.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// Returns the manager's entity without any change.
			return tPlaceSeatTypeTicketEntity;
		}

		/// <summary>
		/// 按编号获取实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>实体</returns>
		public tPlaceSeatTypeTicketEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The code is written to the text log before the lookup.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
			tPlaceSeatTypeTicketEntity tPlaceSeatTypeTicketEntity = null;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// Audit record written before the lookup, with its own label for this method.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// The lookup by code is delegated to the manager; no id is resolved
							// first in this service.
							tPlaceSeatTypeTicketEntity = tPlaceSeatTypeTicketManager.GetEntityByCode(code);

						}
						catch (Exception ex)
						{
							// Logged and rethrown, so the caller sees the manager's exception.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The entity comes back exactly as the manager built it.
			return tPlaceSeatTypeTicketEntity;
		}


		/// <summary>
		/// 按编号取Id序号
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>Id序号</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Logs the code being resolved before any database work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
			// Declared without a value; C# accepts this because every path either assigns it in
			// the inner try or throws.
			string returnValue;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// Audit record goes in before the lookup runs.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// Builds a single condition on the FieldCode column and asks for the
							// FieldId column; for example, a code of "A01" becomes the condition
							// FieldCode = "A01", and the matching row's id comes back as a string.
							returnValue = tPlaceSeatTypeTicketManager.GetProperty(new KeyValuePair<string, object>(tPlaceSeatTypeTicketEntity.FieldCode, code), tPlaceSeatTypeTicketEntity.FieldId);
						}
						catch (Exception ex)
						{
							// Logged and rethrown, leaving returnValue unassigned but never
							// returned.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The id string is returned exactly as GetProperty gave it.
			return returnValue;
		}

		/// <summary>
		/// 按编号取名称
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>名称</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Logs the code before the lookup.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
			string returnValue;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// Audit record written before the query.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// The same lookup shape as GetIdByCode, with FieldName as the target
							// column instead of FieldId.
							returnValue = tPlaceSeatTypeTicketManager.GetProperty(new KeyValuePair<string, object>(tPlaceSeatTypeTicketEntity.FieldCode, code), tPlaceSeatTypeTicketEntity.FieldName);
						}
						catch (Exception ex)
						{
							// Failure is logged and rethrown to the outer handler.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// Returns the name string from the manager unchanged.
			return returnValue;
		}

		/// <summary>
		/// 按序号取名称
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="Id">Id序号</param>
		/// <returns>名称</returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Logs the id before the lookup.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
			string returnValue;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// Audit written first, as in the other reads.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// The condition is on FieldId this time, with FieldName as the target
							// column, so this is the key-based counterpart of GetNameByCode.
							returnValue = tPlaceSeatTypeTicketManager.GetProperty(new KeyValuePair<string, object>(tPlaceSeatTypeTicketEntity.FieldId, Id), tPlaceSeatTypeTicketEntity.FieldName);
						}
						catch (Exception ex)
						{
							// Logged and rethrown.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// Returns the name string unchanged.
			return returnValue;
		}

		#region 获取对象属性
		/// <summary>
		/// 获取对象属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">键值</param>
		/// <param name="targetField">目标列</param>
		/// <returns>目标列值</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The id and the target column name are both written to the text log.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
			string returnValue;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// Audit record before the lookup.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// Fixes the condition column to FieldId and lets the caller choose any
							// column as targetField, which is passed as text to the manager.
							returnValue = tPlaceSeatTypeTicketManager.GetProperty(new KeyValuePair<string, object>(tPlaceSeatTypeTicketEntity.FieldId, id), targetField);
						}
						catch (Exception ex)
						{
							// Logged and rethrown.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The value is returned as the manager's string, whatever the column's type in the
			// table.
			return returnValue;
		}

		/// <summary>
		/// 获取对象属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">参数</param>
		/// <param name="targetField">目标列</param>
		/// <returns>对象属性</returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// parameter.Value.ToString() is evaluated while building the log line, so a null Value
			// throws NullReferenceException here, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			string returnValue;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// Audit record before the lookup.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// The caller's single condition is passed through unchanged, so any
							// column can be used as the filter.
							returnValue = tPlaceSeatTypeTicketManager.GetProperty(parameter, targetField);
						}
						catch (Exception ex)
						{
							// Logged and rethrown.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// Returns the manager's string unchanged.
			return returnValue;
		}

		/// <summary>
		/// 获取对象属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">参数</param>
		/// <param name="targetField">目标列</param>
		/// <returns>对象属性</returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The whole condition list is rendered for the text log.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			string returnValue;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// Audit record before the lookup.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// The list of conditions is handed over as given; how several
							// conditions are combined is decided by the manager.
							returnValue = tPlaceSeatTypeTicketManager.GetProperty(parameters, targetField);
						}
						catch (Exception ex)
						{
							// Logged and rethrown.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// Returns the single string from the manager.
			return returnValue;
		}
		#endregion

		#region 设置对象属性
		/// <summary>
		/// 设置对象属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">键值</param>
		/// <param name="parameters">参数(参数名和参数值)</param>
		/// <returns>影响的记录数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The id and the new values are logged before any change is made.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
			// Stays 0 unless SetProperty returns; a failure throws rather than returning this
			// zero.
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Opened here, but no audit record is written until the update has succeeded.
					dbHelperCenter.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// Opened only after the user-center connection, which is needed for
							// exception logging.
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// The change description is computed before the write, while the row
							// still holds its old values.
							string updateLog = tPlaceSeatTypeTicketManager.GetUpdateLog(id, parameters);
							// The manager's return value is passed straight through as the
							// affected-row count.
							returnValue = tPlaceSeatTypeTicketManager.SetProperty(id, parameters);
							// The audit record is written only after a successful update and
							// includes the change description, so a failed update leaves only the
							// exception record.
							BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
						}
						catch (Exception ex)
						{
							// Logged and rethrown; no transaction is involved, so nothing is
							// rolled back here.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The count from the single SetProperty call.
			return returnValue;
		}

		/// <summary>
		/// 设置对象属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameter">条件</param>
		/// <param name="parameters">参数(参数名和参数值)</param>
		/// <returns>影响的记录数</returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Both the condition and the new values are rendered for the text log.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			// Starts at 0 and takes the single update's count.
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Opened for the later audit write and for exception logging.
					dbHelperCenter.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// Business work starts here, with no transaction around the lookup and
							// the update.
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// Resolves one id from the condition; only that single id is updated
							// below, even when the condition matches more rows.
							string id = tPlaceSeatTypeTicketManager.GetProperty(whereParameter, tPlaceSeatTypeTicketEntity.FieldId);
							// Change description taken before the write, while the old values are
							// still in place.
							string updateLog = tPlaceSeatTypeTicketManager.GetUpdateLog(id, parameters);
							// Updates by the resolved id, not by the original condition.
							returnValue = tPlaceSeatTypeTicketManager.SetProperty(id, parameters);
							// The audit record names the resolved id, not the caller's condition.
							BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
						}
						catch (Exception ex)
						{
							// Logged and rethrown.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The affected count of the update by the resolved id.
			return returnValue;
		}

		/// <summary>
		/// 设置对象属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">条件</param>
		/// <param name="parameters">参数(参数名和参数值)</param>
		/// <returns>影响的记录数</returns>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Logs the condition list and the new values before the work starts.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			// Acts as the running total across all matched ids.
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Opened first so the per-row audit writes in the loop have a connection.
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// No transaction is begun in this overload, so each SetProperty call
							// below stands on its own.
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// Collects every FieldId matching the conditions, so one call can
							// update many rows.
							string[] ids = tPlaceSeatTypeTicketManager.GetProperties(whereParameters, tPlaceSeatTypeTicketEntity.FieldId);
							// For each id, the description, the update and the audit record follow
							// the same order as in the single-id overload.
							foreach (string id in ids)
							{
								// Taken before the write, while the row still holds its old
								// values.
								string updateLog = tPlaceSeatTypeTicketManager.GetUpdateLog(id, parameters);
								// Counts add up across rows; for example, three matched ids whose
								// updates each report 1 give a total of 3.
								returnValue += tPlaceSeatTypeTicketManager.SetProperty(id, parameters);
								// One audit record per updated id, written right after that id's
								// update.
								BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
						}
						catch (Exception ex)
						{
							// Logged and rethrown; updates already made for earlier ids are not
							// undone here, because no transaction was begun.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The summed count across all matched ids, or 0 when none matched.
			return returnValue;
		}

		/// <summary>
		/// 设置对象属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">键名</param>
		/// <param name="values">值数组</param>
		/// <param name="parameter">更新值</param>
		/// <returns>影响的记录数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// string.Join on values throws ArgumentNullException for a null array, before any
			// connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
			// Summed over every id matched by name and values.
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// The user-center connection stays outside the business transaction begun
					// below.
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// The business connection must be open before BeginTransaction is
							// called on it.
							dbHelper.Open(BusinessDbConnection);
							// The transaction is begun before the manager is created and the ids
							// are looked up, so the lookup and all updates share it.
							dbHelper.BeginTransaction();
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// Finds every FieldId whose name column equals any of the values.
							string[] ids = tPlaceSeatTypeTicketManager.GetProperties(name, values, tPlaceSeatTypeTicketEntity.FieldId);
							foreach (string id in ids)
							{
								// The single-pair overload of GetUpdateLog is used, matching the
								// single new value in parameter.
								string updateLog = tPlaceSeatTypeTicketManager.GetUpdateLog(id, parameter);
								// Applies the one name/value pair to each matched id and adds up
								// the counts.
								returnValue += tPlaceSeatTypeTicketManager.SetProperty(id, parameter);
								// One audit record per id, written through the user-center
								// connection rather than the business transaction.
								BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
							// Commits only after every id has been updated, so either all
							// business-side updates are kept or, on an exception, none are.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Rolled back before logging, so no partial business update survives a
							// failure in any iteration.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The total across all ids, or 0 when no row matched.
			return returnValue;
		}

		/// <summary>
		/// 设置对象属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">键名</param>
		/// <param name="values">值数组</param>
		/// <param name="parameters">更新值</param>
		/// <returns>影响的记录数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Logs the lookup column, the values and the new values before any work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			// Running total over the ids in the loop.
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Opened for audit records and exception logging.
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// Must be open before the transaction starts.
							dbHelper.Open(BusinessDbConnection);
							// Starts one transaction covering the optional lookup and all updates
							// below.
							dbHelper.BeginTransaction();
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);

							// Filled by exactly one of the two branches that follow.
							string[] ids = null;
							// The name is compared to "id" after lowering its case, so "Id" or
							// "ID" skip the lookup; for example, name "ID" with values {5, "7"}
							// gives ids {"5", "7"} directly, while name "Code" looks up the
							// FieldId of each row whose Code is among the values. A null name
							// throws inside the try, which rolls back.
							if (name.ToLower() != "id")
								ids = tPlaceSeatTypeTicketManager.GetProperties(name, values, tPlaceSeatTypeTicketEntity.FieldId);
							else
								ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());


							// Every resolved id gets the same set of new values.
							foreach (string id in ids)
							{
								// Change description taken before the write.
								string updateLog = tPlaceSeatTypeTicketManager.GetUpdateLog(id, parameters);
								// Counts add up, one SetProperty call per id.
								returnValue += tPlaceSeatTypeTicketManager.SetProperty(id, parameters);
								// One audit record per id.
								BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
							// Commits all updates together after the loop.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Undoes every update from this call before logging and rethrowing.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The sum of the per-id counts.
			return returnValue;
		}

		/// <summary>
		/// 批量设置对应属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">键值数组</param>
		/// <param name="updateField">更新的字段</param>
		/// <param name="updateValues">更新字段的值</param>
		/// <returns>影响的行数</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Both arrays are joined into the log line, so a null ids or updateValues throws
			// before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			// Sum of the per-row counts.
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// A start record is written before any check or update, and per-row records
					// follow in the loop.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// The manager is created before the length check and before the
							// transaction.
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);

							// The two arrays are paired by position, so they must be the same
							// length; for example, ids {"a", "b", "c"} with updateValues {"x",
							// "y"} raises this exception and nothing is updated.
							if (ids.Length != updateValues.Length)
							{
								// The length-mismatch exception is logged here and then rethrown
								// into the catch below.
								Exception exception = new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
								throw exception;
							}

							// The transaction begins only after the length check has passed.
							dbHelper.BeginTransaction();
							// Index into updateValues, kept in step with the position in ids.
							int i = 0;
							foreach (string id in ids)
							{
								// Each row gets its own value: with ids {"a", "b"} and
								// updateValues {"1", "2"}, row "a" is given "1" and row "b" is
								// given "2" in updateField.
								string updateLog = tPlaceSeatTypeTicketManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
								// The same single-field pair is built again for the write, then
								// its count is added to the total.
								returnValue += tPlaceSeatTypeTicketManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
								// Audit record per row, carrying the description taken before the
								// write.
								BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
								// Advances the value index for the next id.
								i++;
							}
							// Commits all per-row updates together.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Rolls back every update made in this call before logging.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The summed count across all ids.
			return returnValue;
		}

		/// <summary>
		/// 批量设置对应属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">编号</param>
		/// <param name="updateField">更新字段</param>
		/// <param name="updateValues">更新的值</param>
		/// <returns>影响的记录数</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Both arrays are joined into the text log before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			// Running total over the codes.
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Opened for per-code audit records and exception logging.
					dbHelperCenter.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// Opened before the transaction begins on it.
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);

							// One transaction covers every per-code update.
							dbHelper.BeginTransaction();
							// Index into updateValues, kept in step with the position in codes.
							int i = 0;

							// There is no length check here; if updateValues is shorter than
							// codes, indexing it throws IndexOutOfRangeException, which reaches
							// the catch below and rolls everything back.
							foreach (string code in codes)
							{
								// Updates by a FieldCode condition directly through the manager,
								// with no id lookup and no change description.
								returnValue += tPlaceSeatTypeTicketManager.SetProperty(new KeyValuePair<string, object>(tPlaceSeatTypeTicketEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
								// The audit record holds the code, the field and the raw new
								// value, not a GetUpdateLog description.
								BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
								// Moves to the value paired with the next code.
								i++;
							}
							// Commits after every code has been processed.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Undoes all updates from this call before logging and rethrowing.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The sum of the counts returned for each code.
			return returnValue;
		}
		#endregion

		#region 取对象属性集合
		/// <summary>
		/// 取对象属性集合
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">字段名</param>
		/// <param name="values">值数组</param>
		/// <param name="targetField">目标列</param>
		/// <returns>对象属性集合</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The values array is joined into the log, so null throws before any database work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
			string[] returnValue;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// Audit record written before the lookup.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// Returns the targetField value of every row whose fieldName column is
							// among values, as a string array.
							returnValue = tPlaceSeatTypeTicketManager.GetProperties(fieldName, values, targetField);
						}
						catch (Exception ex)
						{
							// Logged and rethrown.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The manager's array is returned unchanged.
			return returnValue;
		}

		/// <summary>
		/// 取对象属性集合
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">参数</param>
		/// <param name="targetField">目标列</param>
		/// <returns>对象属性集合</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The condition list and the target column are written to the text log.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			string[] returnValue;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// Audit record written before the lookup.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// The condition list is passed to the manager unchanged.
							returnValue = tPlaceSeatTypeTicketManager.GetProperties(whereParameters, targetField);
						}
						catch (Exception ex)
						{
							// Logged and rethrown.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The array of values returned by the manager.
			return returnValue;
		}
		#endregion

		#region 增加新实体
		/// <summary>
		/// 新增实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">状态码</param>
		/// <param name="statusMessage">状态码对应的描述</param>
		/// <returns>键值</returns>
		public string Add(BaseUserInfo userInfo, tPlaceSeatTypeTicketEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
			// Stays empty unless AddEntity returns; a failure throws instead.
			string returnValue = string.Empty;
			// statusCode is cleared up front, but statusMessage is assigned only on success, which
			// C# accepts because every failing path throws.
			statusCode = string.Empty;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Opened for the audit record written after the insert.
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);

							// AddEntity's return value is the new record's key, which this method
							// passes back.
							returnValue = tPlaceSeatTypeTicketManager.AddEntity(entity);
							// The status is set to OK only after the insert has returned without
							// an exception.
							statusCode = StatusCode.OK.ToString();
							// The message text for the status is looked up through the manager.
							statusMessage = tPlaceSeatTypeTicketManager.GetStateMessage(statusCode);
							// The audit record is written after the insert and includes the new
							// key.
							BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
						}
						catch (Exception ex)
						{
							// Logged and rethrown; statusMessage is left unset because the method
							// does not return.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The key of the newly added record.
			return returnValue;
		}
		#endregion

		#region 更新实体
		/// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体类</param>
		/// <param name="statusCode">状态码</param>
		/// <param name="statusMessage">状态码对应的描述</param>
		/// <returns>影响的记录数</returns>
		public int Update(BaseUserInfo userInfo, tPlaceSeatTypeTicketEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
			// Affected-row count, taken from UpdateEntity.
			int returnValue = 0;
			statusCode = string.Empty;
			// Declared outside the try blocks so it is in scope for the audit record written after
			// the update.
			string updateLog = string.Empty;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Opened for the audit record and for exception logging.
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// The change description is computed before UpdateEntity, while the
							// stored row still holds its old values.
							updateLog = tPlaceSeatTypeTicketManager.GetUpdateLog(entity);

							// No transaction surrounds the single-entity update.
							returnValue = tPlaceSeatTypeTicketManager.UpdateEntity(entity);
							// The status reports OKUpdate whenever UpdateEntity returns without
							// throwing, including when it reports zero affected rows.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = tPlaceSeatTypeTicketManager.GetStateMessage(statusCode);
							// The audit record uses entity.Id together with the description taken
							// before the write.
							BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
						}
						catch (Exception ex)
						{
							// Logged and rethrown.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The count from UpdateEntity.
			return returnValue;
		}
		#endregion

		#region 设置删除状态
		/// <summary>
		/// 设置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">键值</param>
		/// <returns>影响的记录数</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Logs the id whose record is to be marked deleted.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// The audit record is written before the deletion mark is set, so it exists
					// even if the update fails.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// Marks the record through the manager; what "deleted" means in the
							// table is decided there.
							returnValue = tPlaceSeatTypeTicketManager.SetDeleted(id);
						}
						catch (Exception ex)
						{
							// Logged and rethrown.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The affected count from SetDeleted.
			return returnValue;
		}

		/// <summary>
		/// 标记实体为删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">条件</param>
		/// <returns>影响的记录数</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// parameter.Value.ToString() throws NullReferenceException for a null Value, before
			// any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// Audit record written before the change, with the same condition text as the
					// text log.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// The single condition is wrapped in a one-element array to use the
							// manager's condition-based overload.
							returnValue = tPlaceSeatTypeTicketManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
						}
						catch (Exception ex)
						{
							// Logged and rethrown.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The affected count.
			return returnValue;
		}

		/// <summary>
		/// 标记实体为删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">条件(默认是And逻辑运算符)</param>
		/// <returns>影响的记录数</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The full condition list is written to the text log.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// Audit record written before the change.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// The list of conditions is passed as given; the XML comment above
							// says they are joined with And.
							returnValue = tPlaceSeatTypeTicketManager.SetDeleted(parameters);
						}
						catch (Exception ex)
						{
							// Logged and rethrown.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The affected count.
			return returnValue;
		}

		/// <summary>
		/// 按编号标记实体为删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>影响的记录数</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Logs the code whose records are to be marked deleted.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Opened first, but the audit record here is written only after the change.
					dbHelperCenter.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// Builds a one-element condition array on FieldCode, so every row with
							// that code is passed to the condition-based SetDeleted.
							returnValue = tPlaceSeatTypeTicketManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tPlaceSeatTypeTicketEntity.FieldCode, code) });
							// Written after the change succeeds, so a failed call leaves only the
							// exception record.
							BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);

						}
						catch (Exception ex)
						{
							// Logged and rethrown.
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The affected count.
			return returnValue;
		}
		#endregion

		#region 批量增加实体
		/// <summary>
		/// 批量增加实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体数组</param>
		/// <param name="statusCode">状态码</param>
		/// <param name="statusMessage">状态码对应的描述</param>
		/// <returns>键值</returns>
		public string BatchAdd(BaseUserInfo userInfo, tPlaceSeatTypeTicketEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Only the method name is logged; the entities are not described in the text log.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
			// Overwritten by each insert; after the loop it holds only the last entity's key, and
			// it stays empty for an empty array.
			string returnValue = string.Empty;
			// Cleared up front; statusMessage is set only on the success path.
			statusCode = string.Empty;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Opened for per-entity audit records and exception logging.
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// Must be open before the transaction begins.
							dbHelper.Open(BusinessDbConnection);
							// One transaction covers every insert in the array.
							dbHelper.BeginTransaction();
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// Inserts run in array order.
							foreach (tPlaceSeatTypeTicketEntity entity in entities)
							{
								// Each AddEntity result replaces the previous one, so the method
								// returns the key of the last entity inserted.
								returnValue = tPlaceSeatTypeTicketManager.AddEntity(entity);
								// One audit record per inserted entity, with its new key.
								BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
							}
							// OK is set even for an empty array, in which case nothing was
							// inserted and the returned key is empty.
							statusCode = StatusCode.OK.ToString();
							statusMessage = tPlaceSeatTypeTicketManager.GetStateMessage(statusCode);
							// Commits all inserts together, after the status has been set.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Removes every insert from this call before logging.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The key of the last inserted entity, or empty.
			return returnValue;
		}
		#endregion

		#region 批量更新实体
		/// <summary>
		/// 批量更新实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体类</param>
		/// <param name="statusCode">状态码</param>
		/// <param name="statusMessage">状态码对应的描述</param>
		/// <returns>影响的记录数</returns>
		public int BatchUpdate(BaseUserInfo userInfo, tPlaceSeatTypeTicketEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Only the method name is logged.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
			// Sum of the UpdateEntity counts.
			int returnValue = 0;
			// Cleared up front; statusMessage is assigned only on success.
			statusCode = string.Empty;
			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Opened for per-entity audit records.
					dbHelperCenter.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// One transaction covers all updates.
							dbHelper.BeginTransaction();
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// Entities are updated in array order.
							foreach (tPlaceSeatTypeTicketEntity entity in entities)
							{
								// The description is taken before each update, while that row
								// still holds its old values.
								string updateLog = tPlaceSeatTypeTicketManager.GetUpdateLog(entity);
								// Counts add up; for example, two entities whose updates each
								// report 1 give 2.
								returnValue += tPlaceSeatTypeTicketManager.UpdateEntity(entity);
								// One audit record per entity with its Id and the description.
								BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
							}
							// OKUpdate is set once after the loop, whatever the summed count is.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = tPlaceSeatTypeTicketManager.GetStateMessage(statusCode);
							// Commits all updates together.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Rolls back every update from this call.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The total of the per-entity counts.
			return returnValue;
		}
		#endregion

		#region 批量设置删除状态
		/// <summary>
		/// 批量设置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">编号</param>
		/// <returns>影响的行数</returns>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// string.Join throws for a null ids array, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
			// Takes the count from the single SetDeleted call.
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelperCenter.Open(UserCenterDbConnection);
					// A single audit record lists all ids and is written before the change.
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// The transaction is begun after the manager is created and wraps the
							// one SetDeleted call.
							dbHelper.BeginTransaction();
							// The whole id array is passed to the manager in one call rather than
							// one call per id.
							returnValue = tPlaceSeatTypeTicketManager.SetDeleted(ids);
							// Commits the deletion marks.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Undoes the deletion marks before logging.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The count from SetDeleted.
			return returnValue;
		}

		/// <summary>
		/// 按编号批量设置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">编号</param>
		/// <returns>影响的行数</returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// string.Join throws for a null codes array, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
			int returnValue = 0;
			// Declared at method scope, but only used inside the inner try.
			string[] ids = null;
			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Opened for the audit record written after the commit.
					dbHelperCenter.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
							// The codes are turned into FieldId values before the transaction
							// begins.
							ids = tPlaceSeatTypeTicketManager.GetProperties(tPlaceSeatTypeTicketEntity.FieldCode, codes, tPlaceSeatTypeTicketEntity.FieldId);
							// The transaction starts after the lookup and covers only the deletion
							// step.
							dbHelper.BeginTransaction();
							// Marks the looked-up ids, not the codes, as deleted.
							returnValue = tPlaceSeatTypeTicketManager.SetDeleted(ids);
							// Committed before the audit record is written.
							dbHelper.CommitTransaction();
							// The audit record lists the resolved ids rather than the codes the
							// caller passed.
							BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
						}
						catch (Exception ex)
						{
							// Undoes the deletion marks; the id lookup made before the transaction
							// did not change any rows.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The count from SetDeleted.
			return returnValue;
		}
		#endregion

    /// <summary>
    /// 批量增加实体
    /// </summary>
    /// <param name="userInfo">用户信息</param>
    /// <param name="entitiesList">实体列表</param>
    /// <param name="UseEntitiesList">场次门票占用实体列表</param>
    /// <param name="statusCode">状态码</param>
    /// <param name="statusMessage">状态码对应的描述</param>
    /// <returns>键值</returns>
    public string BatchAdd(BaseUserInfo userInfo, List<tPlaceSeatTypeTicketEntity> entitiesList, List<tActivitySessionTicketInUseEntity> UseEntitiesList, out string statusCode, out string statusMessage)
    {
      // The same timing bracket as the other service methods.
      int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

      // Logs the same method name as the array overload, so the text log does not tell the two
      // apart.
      LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
      // Overwritten by every insert from both lists; see the second loop.
      string returnValue = string.Empty;
      // Cleared up front; statusMessage is set only on success.
      statusCode = string.Empty;

      using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
      {
        try
        {
          // Opened for per-entity audit records in both loops.
          dbHelperCenter.Open(UserCenterDbConnection);

          using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
          {
            try
            {
              dbHelper.Open(BusinessDbConnection);
              // One transaction covers both the ticket inserts and the in-use inserts.
              dbHelper.BeginTransaction();
              // The ticket manager uses the business helper on which the transaction was just
              // begun.
              tPlaceSeatTypeTicketManager tPlaceSeatTypeTicketManager = new tPlaceSeatTypeTicketManager(dbHelper, userInfo);
              // Ticket entities are inserted first, in list order; a null list throws inside the
              // try and rolls back.
              foreach (tPlaceSeatTypeTicketEntity entity in entitiesList)
              {
                // Each key replaces the previous one.
                returnValue = tPlaceSeatTypeTicketManager.AddEntity(entity);
                // One audit record per inserted ticket entity.
                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
              }

              // The in-use manager is built on the same dbHelper, so its inserts run inside the
              // same transaction as the ticket inserts.
              tActivitySessionTicketInUseManager tActivitySessionTicketInUseManager = new tActivitySessionTicketInUseManager(dbHelper, userInfo);
              // In-use entities are inserted after all ticket entities.
              foreach (tActivitySessionTicketInUseEntity Useentity in UseEntitiesList)
              {
                // returnValue is overwritten here too, so when UseEntitiesList is non-empty the
                // method returns the last in-use key, otherwise the last ticket key, or empty if
                // both lists are empty.
                returnValue = tActivitySessionTicketInUseManager.AddEntity(Useentity);
                // One audit record per in-use entity, with the same label as the ticket inserts.
                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
              }


              // OK is set once, after both loops have finished.
              statusCode = StatusCode.OK.ToString();
              // The status message comes from the ticket manager, even though both kinds of entity
              // were inserted.
              statusMessage = tPlaceSeatTypeTicketManager.GetStateMessage(statusCode);
              // Commits both kinds of insert together, so both lists are kept or neither is.
              dbHelper.CommitTransaction();
            }
            catch (Exception ex)
            {
              // Rolls back every ticket and in-use insert from this call.
              dbHelper.RollbackTransaction();
              BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
          BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
          throw ex;
        }
        finally
        {
          dbHelperCenter.Close();
        }
      }
      BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

      // The last key produced by either loop, as traced above.
      return returnValue;
    }


	}
}
