/*
 * Exposes create, read, update and soft-delete operations on the tbticketsalezuheList table as a
 * WCF service (the ServiceBehavior attribute sends exception details to clients as faults). Every
 * public method follows the same sequence. It starts a debug timer and writes a text log line. It
 * opens a user-center connection for audit entries and exception logging. It then opens a business
 * connection, builds a tbticketsalezuheListManager on it, and delegates the real work to that
 * manager. Both connections are closed in finally blocks, and the timer is ended only on success.
 * Some write methods wrap the business work in a transaction, but audit rows go through the
 * separate user-center connection and are never part of it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
/*以下名称空间路径如不存在，请先编译相关项目*/
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tbticketsalezuheList
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class tbticketsalezuheListService : MarshalByRefObject, ItbticketsalezuheListService, ItbticketsalezuheListServiceAuto
	{
		/// <summary>
		/// Label that identifies this service in every BaseLogManager audit entry and in the text
		/// log lines written by the methods below.
		/// </summary>
		private string serviceName = "tbticketsalezuheList";

		/// <summary>
		/// Connection string for the user-center database, which receives the audit entries and
		/// exception records. It is read from BaseSystemInfo when the instance is created, so a
		/// later change to BaseSystemInfo does not reach an existing instance.
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

		/// <summary>
		/// Connection string for the business database, which holds the table rows. Like the
		/// user-center string, it is captured once when the instance is constructed.
		/// </summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

		/// <summary>
		/// Takes no arguments; all of the instance's state comes from the three field initializers
		/// above.
		/// </summary>
		public tbticketsalezuheListService()
		{}

		#region 获取数据表

		/// <summary>
		/// 取指定IDs（可支持in操作）
		/// </summary>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// The value returned by StartDebug is the start marker that EndDebug receives at the
			// end of the method. EndDebug is reached only when no exception escapes, so failed
			// calls are never closed out by it.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			// userInfo must be non-null because its RealName is read here. A null values array
			// makes string.Join throw ArgumentNullException before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01" +
				"， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values)+")");

			// Starts as an empty table carrying the entity's table name. It is replaced by the
			// manager's result once the query succeeds.
			DataTable dt = new DataTable(tbticketsalezuheListEntity.TableName);

			// The user-center helper is the outer one so that it is already open when the inner
			// catch logs a business-database failure through it.
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// The audit entry is written before the query runs, so the read attempt is
					// recorded even if the business query fails afterwards.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"获取数据表01",System.Reflection.MethodInfo.GetCurrentMethod());

					// The business helper is nested inside the user-center block, so its finally
					// block closes it before the outer connection is closed.
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);

							// A new manager is built for each call, bound to this call's business
							// helper and user. No manager is shared between calls or instances.
							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// Selects the rows whose fieldName value is in values. For example,
							// fieldName Id with values {"3","8"} matches the rows with those two
							// ids. The result is always ordered by FieldSortCode in this overload.
							dt = tbticketsalezuheListMgr.GetDataTable(fieldName, values, tbticketsalezuheListEntity.FieldSortCode);
							// Re-applies the entity table name to whatever table the manager
							// returned. A DataTable without a TableName cannot be serialized, and
							// this one is sent back over WCF.
							dt.TableName = tbticketsalezuheListEntity.TableName;
						}
						catch (Exception ex)
						{
							// Records the failure through the still-open user-center connection,
							// then rethrows so the caller receives the error.
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
							throw ex;
						}
						finally
						{
							// Runs on both success and failure, so the business connection is
							// released before control leaves this block.
							dbHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// Catches failures from opening the user-center connection, from writing the
					// audit entry, and anything rethrown by the inner block.
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					// Closes the user-center connection whether or not the work succeeded; the
					// using block then disposes the helper.
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			// On success this is the manager's table renamed; the empty initial table is returned
			// only if the manager call is skipped, and any failure throws instead.
			return dt;
		}

		/// <summary>
		/// 取数据表
		/// </summary>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			// Same two-connection pattern as the id-list overload, but selecting by a free-form
			// where clause.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			// selectField, whereSql and sort may be null. Concatenation turns null into an empty
			// string here, so the log line is still written.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02" +
				"，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
			// A null or empty sort falls back to FieldSortCode. A sort of " " is neither, so it is
			// passed through unchanged.
			if (string.IsNullOrEmpty(sort))
			{
				sort = tbticketsalezuheListEntity.FieldSortCode;
			}
			DataTable dt = new DataTable(tbticketsalezuheListEntity.TableName);

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// The audit entry goes to the user-center database before the business query,
					// matching the other read methods.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"获取数据表02",System.Reflection.MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							
							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// selectField and whereSql reach the manager exactly as the caller
							// supplied them; only sort has been defaulted above.
							dt = tbticketsalezuheListMgr.GetDataTable(selectField, whereSql, sort);
							// The table name is restored so that the returned table can be
							// serialized by WCF.
							dt.TableName = tbticketsalezuheListEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return dt;
		}

		/// <summary>
		/// 按参数取数据表
		/// </summary>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			// Same flow as the where-clause overload, but the filter is a list of column/value
			// pairs rather than raw SQL text.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			// ConvertUtil.ParametersToString renders the parameter list for the text log only; the
			// list itself is passed unchanged to the manager.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03" +
				"，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
			// Default ordering when the caller gives none. For example, sort = "" becomes
			// FieldSortCode before the query is issued.
			if (string.IsNullOrEmpty(sort))
			{
				sort = tbticketsalezuheListEntity.FieldSortCode;
			}
			DataTable dt = new DataTable(tbticketsalezuheListEntity.TableName);

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"获取数据表03",System.Reflection.MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);

							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// The argument order differs from the where-clause overload:
							// selectField comes first, then parameters, then sort.
							dt = tbticketsalezuheListMgr.GetDataTable(selectField, parameters, sort);
							dt.TableName = tbticketsalezuheListEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return dt;
		}

		/// <summary>
		/// 取分页数据表
		/// </summary>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			// Paging query; recordCount is an out parameter that reports the total number of
			// matching rows, separate from the rows returned for one page.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01" +
				"，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

			// Placeholder table with the entity name, replaced by the page returned by DbLogic.
			DataTable dt = new DataTable(tbticketsalezuheListEntity.TableName);

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// Audited before the paging query runs, like the other reads.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"取分页数据表01",System.Reflection.MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);

							// Bypasses the manager and calls DbLogic directly, passing the table
							// name and FieldId. Unlike the non-paged reads, sort is not defaulted
							// here, so a null sort reaches DbLogic as it is. recordCount is
							// assigned only by this call; if the call throws, the method ends by
							// exception and no count is returned.
							dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount,
							tbticketsalezuheListEntity.TableName, tbticketsalezuheListEntity.FieldId,
							sort, pageIndex, pageSize, selectField, whereSql, group);
							// Ensures the page table carries the entity table name before it is
							// returned.
							dt.TableName = tbticketsalezuheListEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			// Returns only the requested page; the overall total has already been written to
			// recordCount.
			return dt;
		}

		#endregion

		#region 获取实体

		/// <summary>
		/// 获取实体
		/// </summary>
		public tbticketsalezuheListEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			// Reads a single entity by its primary key through the same two-connection pattern.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01" +
				"，获取实体 Id：" + id);

			// Starts as null and is set only from the manager's result.
			tbticketsalezuheListEntity tbticketsalezuheListEntity = null;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// The audit entry is written before the lookup, so it is recorded whether or
					// not a row is found.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取实体01", System.Reflection.MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							
							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// The id is handed to the manager unchanged; whatever the manager
							// returns for an unmatched id is what the caller receives.
							tbticketsalezuheListEntity = tbticketsalezuheListMgr.GetEntity(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			// Returns the manager's entity as is, including null if the manager yields null.
			return tbticketsalezuheListEntity;
		}

		/// <summary>
		/// 根据编号获取实体
		/// </summary>
		public tbticketsalezuheListEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			// Single-entity lookup keyed by the Code column instead of the id.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode" +
				"，获取实体 Code：" + code);

			// Starts as null and is set only from the manager's GetEntityByCode result.
			tbticketsalezuheListEntity tbticketsalezuheListEntity = null;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"按编号取实体",System.Reflection.MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);

							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// The lookup by code is left entirely to the manager; this method adds
							// only logging and connection handling.
							tbticketsalezuheListEntity = tbticketsalezuheListMgr.GetEntityByCode(code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return tbticketsalezuheListEntity;
		}

		#endregion

		#region 获取属性

		/// <summary>
		/// 根据编号获取Id
		/// </summary>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode" +
				"，根据 Code：" + code + "，获取 Id");

			// Left unassigned on purpose; every path that skips the assignment exits by exception,
			// which satisfies C# definite-assignment rules.
			string returnValue;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"按Id取编号",System.Reflection.MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);

							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// Filters on FieldCode = code and reads FieldId. For example, code
							// "A01" returns the id stored on the row whose code is "A01".
							returnValue = tbticketsalezuheListMgr.GetProperty(new KeyValuePair<string, object>(tbticketsalezuheListEntity.FieldCode, code), tbticketsalezuheListEntity.FieldId);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 根据编号获取Name
		/// </summary>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode" +
				"，根据 Code：" + code + "，获取 Name");

			// Assigned only by the manager call; every failure path rethrows instead.
			string returnValue;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"按Id取Name",System.Reflection.MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);

							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// Same filter on FieldCode as GetIdByCode, but reads FieldName instead
							// of the id.
							returnValue = tbticketsalezuheListMgr.GetProperty(new KeyValuePair<string, object>(tbticketsalezuheListEntity.FieldCode, code), tbticketsalezuheListEntity.FieldName);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 根据Id获取Name
		/// </summary>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById" +
				"，根据 Id：" + Id + "，获取 Name");

			// Assigned only inside the inner try; failures leave the method by exception.
			string returnValue;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"按Id取Name",System.Reflection.MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);

							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// Filters on FieldId = Id and reads FieldName, so it is the id-keyed
							// counterpart of GetNameByCode.
							returnValue = tbticketsalezuheListMgr.GetProperty(new KeyValuePair<string, object>(tbticketsalezuheListEntity.FieldId, Id), tbticketsalezuheListEntity.FieldName);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 获取属性
		/// </summary>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			// General single-value read: it returns the value of any named column for the row with
			// the given id.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01" +
				"，根据 Id ：" + id + " ，获取数据列：" + targetField);

			string returnValue;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"获取属性01",System.Reflection.MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);

							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// targetField is used as the column name as given. The key is always
							// FieldId in this overload.
							returnValue = tbticketsalezuheListMgr.GetProperty(new KeyValuePair<string, object>(tbticketsalezuheListEntity.FieldId, id), targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 获取属性
		/// </summary>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			// Reads one column from the row matched by a single column/value pair.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			// parameter.Value.ToString() is called unconditionally, so a null Value throws
			// NullReferenceException here, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02" +
				"，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

			string returnValue;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"获取属性02",System.Reflection.MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);

							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// The pair is forwarded as is, so the caller chooses both the filter
							// column and its value.
							returnValue = tbticketsalezuheListMgr.GetProperty(parameter, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 获取属性
		/// </summary>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			// Multi-condition variant; ParametersToString formats the whole list for the text log.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03" +
				"，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

			string returnValue;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"获取属性03",System.Reflection.MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);

							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// All pairs in parameters are passed together to the manager as one
							// filter.
							returnValue = tbticketsalezuheListMgr.GetProperty(parameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置属性
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			// Updates columns on one row identified by id, and records what changed.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01" +
				"，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

			// Stays 0 only if the manager reports no affected rows; failures throw instead of
			// returning.
			int returnValue = 0;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// No audit entry is written up front here. The only entry is added after a
					// successful update, so failed updates leave no audit row.
					userCenterDbHelper.Open(UserCenterDbConnection);

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);

							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// The update log is built before SetProperty. Any row data it reads
							// therefore reflects the state before the change, which is what the
							// audit text needs.
							string updateLog = tbticketsalezuheListMgr.GetUpdateLog(id, parameters);
							// The returned count comes straight from the manager. There is no
							// transaction, so the update stands on its own.
							returnValue = tbticketsalezuheListMgr.SetProperty(id, parameters);
							// The audit entry combines the id with the change description built
							// before the update.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"设置属性01",System.Reflection.MethodInfo.GetCurrentMethod(),"更新 (Id:" + id + ")："+updateLog);

						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置属性
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			// Resolves one row by a single condition, then updates it by id, so the change is
			// logged with the concrete id.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02" +
				"，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int returnValue = 0;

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

							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// Looks up the id of the row that matches whereParameter. For example,
							// (FieldCode, "A01") yields that row's id, which is then used for both
							// the log and the update.
							string id = tbticketsalezuheListMgr.GetProperty(whereParameter, tbticketsalezuheListEntity.FieldId);
							// Built against the resolved id before the update, so it describes the
							// values being replaced.
							string updateLog = tbticketsalezuheListMgr.GetUpdateLog(id, parameters);
							// Only the single id returned by GetProperty is updated, even if more
							// rows satisfy whereParameter.
							returnValue = tbticketsalezuheListMgr.SetProperty(id, parameters);
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"设置属性02",System.Reflection.MethodInfo.GetCurrentMethod(),"更新(Id:" + id + ")：" + updateLog);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置属性
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			// Updates every row that matches a list of conditions, one row at a time, with one
			// audit entry per row.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03" +
				"，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int returnValue = 0;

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

							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);

							// Collects the ids of all rows matching every pair in whereParameters.
							// Each id is then updated separately.
							string[] ids = tbticketsalezuheListMgr.GetProperties(whereParameters, tbticketsalezuheListEntity.FieldId);
							// No transaction is opened in this overload. Rows updated before a
							// failure keep their new values.
							foreach (string id in ids)
							{
								string updateLog = tbticketsalezuheListMgr.GetUpdateLog(id, parameters);
								// Sums the per-row counts. For example, three matched ids each
								// reporting 1 give 3.
								returnValue += tbticketsalezuheListMgr.SetProperty(id, parameters);
								// One audit entry per id, each carrying that row's change
								// description.
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"设置属性03",System.Reflection.MethodInfo.GetCurrentMethod(),"更新(id:" + id + ")：" + updateLog);
							}
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置属性
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			// Updates one column pair on every row whose `name` column holds one of the given
			// values, all inside one business transaction.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());			
			// string.Join over values throws ArgumentNullException if values is null, before
			// either connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04" +
				"，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter)+ "）");

			int returnValue = 0;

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

							// Opened before the manager is created, so every lookup and update
							// below runs inside this business transaction.
							dbHelper.BeginTransaction();
							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);

							// Matches rows whose `name` column is in values and collects their
							// ids. For example, name "Code" with values {"A","B"} yields the ids
							// of those two rows.
							string[] ids = tbticketsalezuheListMgr.GetProperties(name, values, tbticketsalezuheListEntity.FieldId);
							foreach (string id in ids)
							{
								// Each row's change description is built before its update, so it
								// reflects the pre-update values.
								string updateLog = tbticketsalezuheListMgr.GetUpdateLog(id, parameter);
								returnValue += tbticketsalezuheListMgr.SetProperty(id, parameter);
								// Audit rows go through the user-center connection and are not
								// covered by the business transaction. They remain even if the
								// updates are rolled back later.
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"设置属性04",System.Reflection.MethodInfo.GetCurrentMethod(),"更新(id:" + id + ")：" + updateLog);
							}
							// All updates become visible together only here; nothing is committed
							// before this line.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Undoes every update made in this call. Audit entries already written
							// through the other connection stay.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置属性
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			// Like SetProperty04, but with several column pairs, and with a shortcut when the
			// filter column is the id itself.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());			
			// A null values array makes string.Join throw here, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05" +
				"，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int returnValue = 0;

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

							// Covers the id lookup and every update, so a failure on any row
							// undoes them all.
							dbHelper.BeginTransaction();
							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);

							string[] ids = null;
							// The comparison ignores case, so "Id", "ID" and "id" all take the
							// shortcut branch. A null name throws NullReferenceException inside
							// the transaction, which then rolls back.
							if (name.ToLower() != "id")
								ids = tbticketsalezuheListMgr.GetProperties(name, values, tbticketsalezuheListEntity.FieldId);
							else
								ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

							foreach (string id in ids)
							{
								string updateLog = tbticketsalezuheListMgr.GetUpdateLog(id, parameters);
								// Sums the affected counts across all ids and all column pairs
								// applied per row.
								returnValue += tbticketsalezuheListMgr.SetProperty(id, parameters);
								// Logged per id through the user-center connection, outside the
								// business transaction.
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"设置属性05",System.Reflection.MethodInfo.GetCurrentMethod(),"更新(id:" + id + ")：" + updateLog);
							}
							// Commits only after every id has been processed.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Rolls back every update from this call before the error is logged
							// and rethrown.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}


		/// <summary>
		/// 批量更新
		/// </summary>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids ,string updateField, string[] updateValues)
		{
			// Pairs ids and updateValues by position and sets updateField on each row, all within
			// one transaction.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			// Both arrays are joined for the log, so a null ids or updateValues array throws here,
			// before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties" +
				"，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + ")" +
				"），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

			int returnValue = 0;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// A start marker is audited before any business work. Each row update then
					// adds its own entry.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"设置批量属性-开始",System.Reflection.MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);

							// The two arrays must be the same length because position i of ids
							// takes updateValues[i]. For example, 3 ids with 2 values fails here.
							if (ids.Length != updateValues.Length)
							{
								Exception ex1 = new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
								throw ex1;
							}

							// The transaction starts only after the length check passes.
							dbHelper.BeginTransaction();

							// Keeps the position shared between ids and updateValues, because
							// foreach over ids does not expose an index.
							int index = 0;

							foreach (string id in ids)
							{
								// The change description for this id and its paired value is built
								// before the update.
								string updateLog = tbticketsalezuheListMgr.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
								// Applies one value to one row. For example, ids {"1","2"} with
								// values {"x","y"} set updateField to "x" on row 1 and to "y" on
								// row 2.
								returnValue += tbticketsalezuheListMgr.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"设置批量属性",System.Reflection.MethodInfo.GetCurrentMethod(),"更新(id:" + id + ")：" + updateLog);
								// Advances to the value paired with the next id.
								index++;
							}

							// Commits all paired updates at once.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Any failure in the loop undoes every paired update made so far.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 根据编号批量更新
		/// </summary>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo,
			string[] codes, string updateField, string[] updateValues)
		{
			// Positional batch update like SetBatchProperties, but rows are selected by code and
			// updated directly by the code filter.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			// A null codes or updateValues array throws in string.Join before any connection is
			// opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode" +
				"，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + ")" +
				"），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

			int returnValue = 0;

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
							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);

							// Begins the transaction that spans all code updates in the loop.
							dbHelper.BeginTransaction();
							// Index into updateValues that runs in step with codes.
							int index = 0;
							// There is no length check here. If updateValues is shorter than
							// codes, updateValues[index] throws IndexOutOfRangeException and the
							// whole batch rolls back.
							foreach (string code in codes)
							{
								// Updates every row whose code matches, using the code as the
								// filter, without first resolving an id. For example, codes
								// {"A","B"} with values {"1","2"} set updateField to "1" where
								// code is "A" and to "2" where code is "B".
								returnValue += tbticketsalezuheListMgr.SetProperty(new KeyValuePair<string, object>(tbticketsalezuheListEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
								// No update log is computed here. The audit text records only the
								// code, the field and the new value.
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", System.Reflection.MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
								index++;
							}
							// Commits all code-based updates together.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Reverts every code-based update from this call.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		#endregion

		#region 获取属性数组

		/// <summary>
		/// 获取属性数组
		/// </summary>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			// Returns one column's values for all rows whose fieldName value is in values.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());			
			// values is joined for the log, so a null array throws before any connection is
			// opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01" +
				"，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

			string[] returnValue;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// The read is audited before the query runs.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"取多属性01",System.Reflection.MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							
							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// The manager returns the targetField values of the matching rows;
							// this method passes the array through unchanged.
							returnValue = tbticketsalezuheListMgr.GetProperties(fieldName, values, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 获取属性数组
		/// </summary>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			// Returns one column's values for all rows that match every pair in whereParameters.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02" +
				"，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

			string[] returnValue;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// The read is audited before the query, matching the single-value reads.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"取多属性02",System.Reflection.MethodInfo.GetCurrentMethod());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);

							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// The same manager call that SetProperty03 uses to collect ids, here
							// exposed with any target column.
							returnValue = tbticketsalezuheListMgr.GetProperties(whereParameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		#endregion

		#region 新增记录

		/// <summary>
		/// 新增实体
		/// </summary>
		public string Add(BaseUserInfo userInfo, tbticketsalezuheListEntity entity, out string statusCode, out string statusMessage)
		{
			// Inserts one entity and reports a status code and message, with no transaction.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");

			string returnValue = string.Empty;
			// Cleared up front; it is set to OKAdd only after the insert succeeds.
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

							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);						
							// AddEntity returns the new row's id as a string, which becomes the
							// method's result.
							returnValue = tbticketsalezuheListMgr.AddEntity(entity);
							// The status code is the enum name as text, and it is also the key
							// used for the message lookup below.
							statusCode = StatusCode.OKAdd.ToString();
							// The message is resolved by the manager from the status code string
							// just set.
							statusMessage = tbticketsalezuheListMgr.GetStateMessage(statusCode);
							// Audited only after a successful insert, with the id that AddEntity
							// returned.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"新增实体",System.Reflection.MethodInfo.GetCurrentMethod(),"新增，Id（" + returnValue + ")");
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		#endregion

		#region 修改记录

		/// <summary>
		/// 更新实体
		/// </summary>
		public int Update(BaseUserInfo userInfo, tbticketsalezuheListEntity entity, out string statusCode, out string statusMessage)
		{
			// Updates one entity as a whole, records what changed, and reports a status, with no
			// transaction.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");

			// Holds the manager's count of affected rows.
			int returnValue = 0;
			statusCode = string.Empty;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// Declared outside the inner block but only filled inside it, just before the
					// update.
					string updateLog = string.Empty;

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);

							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);

							// The change description is built before UpdateEntity, so it can
							// reflect the row as it was before the update.
							updateLog = tbticketsalezuheListMgr.GetUpdateLog(entity);
							// Writes the entity's values and returns the number of affected rows.
							returnValue = tbticketsalezuheListMgr.UpdateEntity(entity);
							// Set only after the update succeeds; failures throw before reaching
							// here.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = tbticketsalezuheListMgr.GetStateMessage(statusCode);
							// The audit text joins the entity's Id with the change description
							// computed before the update.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"更新",System.Reflection.MethodInfo.GetCurrentMethod(),"更新：Id（" + entity.Id.ToString() + "），" + updateLog);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		#endregion

		#region 删除记录

		#region 单条记录

		/// <summary>
		/// 设置删除标志 （真假删除）
		/// </summary>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			// Marks one row deleted by id through the manager's SetDeleted.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01" +
				"，Id（" + id + "）");

			int returnValue = 0;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// Audited before the delete runs, so the attempt is recorded even if the
					// delete fails.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"置删除状态01",System.Reflection.MethodInfo.GetCurrentMethod(),"Id（" + id + "）");

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// The manager performs the delete by id and returns the number of
							// affected rows.
							returnValue = tbticketsalezuheListMgr.SetDeleted(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置删除标志 （真假删除）
		/// </summary>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			// Marks deleted every row matching one column/value pair.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			// A null parameter.Value throws NullReferenceException here, before any connection is
			// opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02" +
				"，条件：" + parameter.Key + "=" + parameter.Value.ToString());

			int returnValue = 0;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// The condition is audited before the delete, using the same Key=Value format
					// as the text log.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"置删除状态02",System.Reflection.MethodInfo.GetCurrentMethod(),"条件：" + parameter.Key + "=" + parameter.Value.ToString());

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// The manager applies the delete flag to every row that matches the
							// pair and returns the affected count.
							returnValue = tbticketsalezuheListMgr.SetDeleted(parameter);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 设置删除标志 （真假删除）
		/// </summary>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			// Marks deleted the rows matching all pairs in the list.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03" +
				"，参数：" + ConvertUtil.ParametersToString(parameters));

			int returnValue = 0;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// The parameter list is rendered into the audit text before the delete runs.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"置删除状态03",System.Reflection.MethodInfo.GetCurrentMethod(),"参数：" + ConvertUtil.ParametersToString(parameters));

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// Rows that match every pair are flagged; the count comes from the
							// manager.
							returnValue = tbticketsalezuheListMgr.SetDeleted(parameters);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 根据编号设置删除标志 （真假删除）
		/// </summary>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			// Marks deleted the rows whose code matches, by wrapping the code as a FieldCode
			// filter.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode" +
				"，Code（" + code + "）");

			int returnValue = 0;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// No audit entry up front; the only one is written after the delete succeeds.
					userCenterDbHelper.Open(UserCenterDbConnection);

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// Reuses the pair-based SetDeleted with (FieldCode, code), so every
							// row with that code is affected.
							returnValue = tbticketsalezuheListMgr.SetDeleted(new KeyValuePair<string, object>(tbticketsalezuheListEntity.FieldCode, code));
							// Written only after a successful delete, so failed attempts leave no
							// audit row.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"按编号置删除状态",System.Reflection.MethodInfo.GetCurrentMethod(),"编号：" + code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		#endregion

		#region 批量

		/// <summary>
		/// 批量增加实体
		/// </summary>
		public string BatchAdd(BaseUserInfo userInfo, tbticketsalezuheListEntity[] entities, out string statusCode, out string statusMessage)
		{
			// Inserts several entities inside one business transaction.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");

			// Holds the latest id returned by AddEntity. An empty entities array leaves it as
			// string.Empty.
			string returnValue = string.Empty;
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
							// Every insert below belongs to this transaction.
							dbHelper.BeginTransaction();
							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);

							// A null entities array throws NullReferenceException here, inside the
							// transaction, and triggers the rollback.
							foreach (tbticketsalezuheListEntity entity in entities)
							{
								// Overwritten on each pass, so the caller receives only the id of
								// the last entity added.
								returnValue = tbticketsalezuheListMgr.AddEntity(entity);
								// One audit entry per inserted id, written through the user-center
								// connection outside the business transaction.
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"批量新增实体",System.Reflection.MethodInfo.GetCurrentMethod(),"Id（" + returnValue + "）");
							}

							// The status is set before the commit; it reaches the caller only if
							// the commit succeeds, because a failure rethrows.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = tbticketsalezuheListMgr.GetStateMessage(statusCode);
							// Makes all inserts permanent together.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Undoes every insert from this batch. Audit entries already written
							// through the other connection remain.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 批量修改实体
		/// </summary>
		public int BatchUpdate(BaseUserInfo userInfo, tbticketsalezuheListEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");

			// Sum of the rows affected across all entities.
			int result = 0;
			statusCode = string.Empty;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// Reused for each entity in the loop; each audit entry uses the description
					// just computed for that entity.
					string updateLog = string.Empty;

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// All entity updates share this one transaction.
							dbHelper.BeginTransaction();
							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);

							foreach (tbticketsalezuheListEntity entity in entities)
							{
								// Built for each entity before its update, so it reflects that
								// entity's previous stored values.
								updateLog = tbticketsalezuheListMgr.GetUpdateLog(entity);
								// Accumulates the affected counts. For example, two entities each
								// updating one row give 2.
								result += tbticketsalezuheListMgr.UpdateEntity(entity);
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"批量更新实体",System.Reflection.MethodInfo.GetCurrentMethod(),"Id：" + entity.Id + "，" + updateLog);
							}

							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = tbticketsalezuheListMgr.GetStateMessage(statusCode);
							// Commits all entity updates at once, after the status code and
							// message have been set.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Reverts every entity update from this batch.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return result;
		}

		/// <summary>
		/// 批量删除记录
		/// </summary>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			// Flags many rows deleted by id in a single manager call, inside one transaction.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			// A null ids array throws in string.Join before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete" +
				"，批量设置删除标志 ids：" + string.Join(",", ids));

			int returnValue = 0;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// The whole id list is audited once, before the delete runs.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"批量置删除状态",System.Reflection.MethodInfo.GetCurrentMethod(),"Id：" + string.Join(",", ids));

					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							dbHelper.BeginTransaction();
							// The whole array is handed to the manager in one call instead of a
							// loop of single deletes.
							returnValue = tbticketsalezuheListMgr.SetDeleted(ids);
							// Commits the batch delete.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Reverts the batch delete if the manager call fails.
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			return returnValue;
		}

		/// <summary>
		/// 批量删除记录
		/// </summary>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			// Turns codes into ids first, then flags those ids deleted inside one transaction.
			int debugStartTime = BaseBusinessLogic.StartDebug((BaseUserInfo)userInfo,System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes" +
				"，Code：" + string.Join(",", codes));

			int returnValue = 0;
			// Declared outside the using blocks and assigned inside them once the code lookup
			// completes.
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
							tbticketsalezuheListManager tbticketsalezuheListMgr = new tbticketsalezuheListManager(dbHelper,userInfo);
							// The code-to-id lookup runs before the transaction begins, so only
							// the delete itself is transactional.
							ids = tbticketsalezuheListMgr.GetProperties(tbticketsalezuheListEntity.FieldCode, codes, tbticketsalezuheListEntity.FieldId);
							dbHelper.BeginTransaction();
							// Deletes by the resolved ids. Codes that matched no row add no ids
							// and so affect nothing.
							returnValue = tbticketsalezuheListMgr.SetDeleted(ids);
							dbHelper.CommitTransaction();
							// Audited after the commit, so only committed deletes are recorded,
							// listing the resolved ids rather than the codes.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName,"批量置删除状态",System.Reflection.MethodInfo.GetCurrentMethod(),"Id：" + string.Join(",", ids));
						}
						catch (Exception ex)
						{
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(),debugStartTime);
			// Returns the manager's affected-row count for the resolved ids.
			return returnValue;
		}

		#endregion

		#endregion

	}
}
