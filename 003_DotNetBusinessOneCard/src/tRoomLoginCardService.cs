/*
 * Exposes tRoomLoginCard records as service operations: reads, property updates, entity add and
 * update, and marking records deleted. Every method runs the same sequence: StartDebug, a text log
 * line, a helper opened on the user-center database, a second helper opened on the business
 * database, and a tRoomLoginCardManager built over the business helper that does the work. The
 * business helper is closed before the user-center one, and EndDebug runs last. The user-center
 * helper carries only operation-log and exception-log writes. Batch writers wrap their
 * business-side calls in one transaction, rolled back on any exception before it is rethrown.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tRoomLoginCardService
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class tRoomLoginCardService : MarshalByRefObject, ItRoomLoginCardService , ItRoomLoginCardServiceAuto
	{
		/// <summary>
		/// Passed as the service label to every BaseLogManager.Add call in this class, so all
		/// operation-log rows written here share one service name. Nothing in the class reassigns
		/// it.
		/// </summary>
		private string serviceName = "tRoomLoginCard";
		/// <summary>
		/// Read once per instance from BaseSystemInfo. Every method opens its user-center helper
		/// with it, and that helper is used only to record operation logs and exceptions, never to
		/// read or write tRoomLoginCard rows.
		/// </summary>
		private readonly string UserCenterDbConnection = DotNet.Utilities.BaseSystemInfo.UserCenterDbConnection;
		/// <summary>
		/// Read once per instance from BaseSystemInfo. Each method opens the business helper with
		/// it, and that helper is the only one handed to tRoomLoginCardManager or DbLogic, so all
		/// record access goes through this connection.
		/// </summary>
		private readonly string BusinessDbConnection = DotNet.Utilities.BaseSystemInfo.BusinessDbConnection;
		#region 获取数据

		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="fieldName">字段名</param>
		/// <param name="values">数组值</param>
		/// <returns>数据表对象(DataTable)</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// StartDebug returns a start marker that EndDebug consumes at the end of the method.
			// EndDebug sits outside every try block, so it runs only when the method returns
			// normally; when an exception escapes, no end marker is recorded for that call.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			// userInfo must not be null, because RealName is read here before any database work. A
			// null values array also makes string.Join throw at this point, before either
			// connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
			DataTable dataTable = new DataTable(tRoomLoginCardEntity.TableName);

			// The user-center helper is opened first and closed last. It therefore outlives the
			// business helper, which lets the inner catch block log business-side failures through
			// it while it is still open.
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// The operation row is written before the business query runs, so it exists
					// even when the query later fails. Methods that change data instead write
					// their row after the change succeeds.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The manager receives the field name and the raw value array; the log
							// line above describes this filter as an IN match. Rows are ordered by
							// FieldSortCode, because this overload accepts no sort argument from
							// the caller.
							dataTable = manager.GetDataTable(fieldName, values, tRoomLoginCardEntity.FieldSortCode);
							// The name is set again after the manager returns, so callers always
							// receive a table named tRoomLoginCardEntity.TableName, whatever name
							// the manager's query produced.
							dataTable.TableName = tRoomLoginCardEntity.TableName;
						}
						catch (System.Exception ex)
						{
							// The failure is recorded against the caller through the still-open
							// user-center helper and then rethrown. The rethrown exception is
							// caught again by the outer catch, so LogException runs once at each
							// level for a business-side error.
							BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							// This close in finally releases the business connection on success
							// and on failure, before the using block disposes the helper and
							// before the user-center helper is closed.
							dbHelper.Close();
						}
					}
				}
				catch (System.Exception ex)
				{
					// This outer catch sees both failures from the user-center Open or log write
					// and exceptions rethrown from the inner block. In either case it records them
					// and rethrows, so the caller always receives the exception.
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return dataTable;
		}

		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="selectField">返回终止列，为Null时返回所有列</param>
		/// <param name="whereSql">条件语句，可以为null</param>
		/// <param name="sort">排序字段，为空时默认按SortCode排序</param>
		/// <returns>数据表对象(DataTable)</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			// This overload exposes the column list, the filter text and the ordering to the
			// caller. It logs all three, then applies the default ordering before any connection
			// is opened.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
			// A null or empty sort falls back to the sort-code column. For example, sort ""
			// becomes tRoomLoginCardEntity.FieldSortCode, while a sort given by the caller is
			// passed through unchanged.
			if(string.IsNullOrEmpty(sort))
			{
				sort = tRoomLoginCardEntity.FieldSortCode;
			}
			DataTable dataTable = new DataTable(tRoomLoginCardEntity.TableName);

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// selectField and whereSql reach the manager exactly as the caller
							// supplied them, including null. Only sort has been normalised by this
							// point.
							dataTable = manager.GetDataTable(selectField, whereSql, sort);
							dataTable.TableName = tRoomLoginCardEntity.TableName;
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return dataTable;
		}

		/// <summary>
		/// 根据参数集合获取表
		/// </summary>
		/// <param name="parameters">参数</param>
		/// <returns>数据表对象(DataTable)</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			// The condition list is rendered with ConvertUtil.ParametersToString only for the text
			// log. The manager still receives the original list object.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + 
				DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
			// The same default-ordering rule as the whereSql overload applies here: an empty sort
			// is replaced with the sort-code column before the query.
			if(string.IsNullOrEmpty(sort))
			{
				sort = tRoomLoginCardEntity.FieldSortCode;
			}
			DataTable dataTable = new DataTable(tRoomLoginCardEntity.TableName);

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The manager's argument order differs from this method's signature:
							// selectField comes first, then the parameter list, then sort. Keep
							// that order if either signature changes.
							dataTable = manager.GetDataTable(selectField, parameters, sort);
							dataTable.TableName = tRoomLoginCardEntity.TableName;
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return dataTable;
		}
		/// <summary>
		/// 取数据表，进行排序分页,提高性能
		/// </summary>
		/// <param name="userInfo">用户身份</param>
		/// <param name="recordCount">总记录数</param>
		/// <param name="sort">排序条件</param>
		/// <param name="pageIndex">页索引</param>
		/// <param name="pageSize">分页长度</param>
		/// <param name="selectField">返回的表或视图的列</param>
		/// <param name="whereSql">返回表或视图的条件</param>
		/// <param name="group">分组语句(不含 group by)</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string  whereSql = null, string group = null)
		{
			// recordCount is an out parameter filled only by DbLogic.GetDataTableByPage. When that
			// call throws, the method throws too, so callers never see an unassigned count.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
			DataTable dataTable = new DataTable(tRoomLoginCardEntity.TableName);

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// Paging bypasses tRoomLoginCardManager and calls DbLogic directly
							// with the entity table name and FieldId as the key column. Sort, page
							// index, page size, column list, filter and grouping text are passed
							// through unchanged; unlike GetDataTable, an empty sort is not
							// replaced here.
							dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tRoomLoginCardEntity.TableName,tRoomLoginCardEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							dataTable.TableName = tRoomLoginCardEntity.TableName;
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return dataTable;
		}

		/// <summary>
		/// 根据数据库主键Id获取实体对象
		/// </summary>
		/// <param name="id">数据库主键Id</param>
		/// <returns>对应实体对象</returns>
		public tRoomLoginCardEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			// entity starts as null and is replaced only by the manager's result. Whatever
			// GetEntity returns for an unknown id, null or otherwise, reaches the caller
			// unchanged.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
			tRoomLoginCardEntity entity = null;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The lookup runs on the business helper alone; the user-center helper
							// was used only for the access log written just above.
							entity = manager.GetEntity(id);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return entity;
		}
		
		/// <summary>
		/// 根据Code获得实体对象
		/// </summary>
		/// <param name="code">记录代码</param>
		/// <returns>实体对象</returns>
		public tRoomLoginCardEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			// This is the by-code counterpart of GetEntity, with the same sequence: access log
			// first, then a single manager call whose result is returned as is.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetEntityByCode" + "，获取实体 Code：" + code);
			tRoomLoginCardEntity entity = null;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The code is passed straight to the manager. When several records
							// share a code, which one comes back is decided by GetEntityByCode.
							entity = manager.GetEntityByCode(code);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return entity;
		}

		/// <summary>
		/// 根据编号获取对应Id
		/// </summary>
		/// <param name="code">记录代码</param>
		/// <returns>记录对应Id</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
			// value has no initializer; the compiler accepts this because every path either
			// assigns it inside the inner try or leaves the method by throwing.
			string value;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The code becomes a single equality condition on FieldCode, and the
							// FieldId column is read back as a string. For code "A01", this asks
							// for the Id of the record whose code column equals "A01".
							value = manager.GetProperty(new KeyValuePair<string, object>(tRoomLoginCardEntity.FieldCode, code), tRoomLoginCardEntity.FieldId);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 根据编号获取对应名称
		/// </summary>
		/// <param name="code">记录代码</param>
		/// <returns>对应名称</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameByCode" + "，根据 Code：" + code + "，获取 Name");
			// Declared without a value for the same reason as in GetIdByCode: the only path that
			// reaches the return assigns it first.
			string value;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The same lookup shape as GetIdByCode, but FieldName is read instead
							// of FieldId. The condition is FieldCode equal to the given code.
							value = manager.GetProperty(new KeyValuePair<string, object>(tRoomLoginCardEntity.FieldCode, code), tRoomLoginCardEntity.FieldName);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 根据Id获取对应名称
		/// </summary>
		/// <param name="Id">记录Id</param>
		/// <returns>对应名称</returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameById" + "，根据 Id：" + Id + "，获取 Name");
			// The value is assigned only by the manager call below; any exception leaves the
			// method before the return.
			string value;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The condition column here is FieldId rather than FieldCode. The name
							// is read from the record whose primary key equals Id.
							value = manager.GetProperty(new KeyValuePair<string, object>(tRoomLoginCardEntity.FieldId, Id), tRoomLoginCardEntity.FieldName);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}
		
		/// <summary>
		/// 根据数据库主键Id及目标字段获取指定数据
		/// </summary>
		/// <param name="id">数据库主键Id</param>
		/// <param name="targetField">所需获取数据列</param>
		/// <returns>对应值</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			// This is the general single-column read by primary key: the caller chooses which
			// column to return through targetField.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
			string value;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The id is wrapped as a FieldId equality condition, so this overload
							// behaves the same as the KeyValuePair overload called with FieldId as
							// the key.
							value = manager.GetProperty(new KeyValuePair<string, object>(tRoomLoginCardEntity.FieldId, id), targetField);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 根据条件及目标字段获取指定数据
		/// </summary>
		/// <param name="parameter">条件</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>对应值</returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			// parameter.Value.ToString() is evaluated for the text log, so a null Value throws
			// NullReferenceException here, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			string value;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The condition pair and target column go to the manager unchanged.
							// Any column name may be used as the key, not only FieldId or
							// FieldCode.
							value = manager.GetProperty(parameter,targetField);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 根据条件及目标字段获取指定数据
		/// </summary>
		/// <param name="parameters">条件字段</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>对应值</returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			// The condition list is formatted only for the text log; the manager receives the list
			// itself.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty03" + "，根据条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			string value;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// How multiple conditions are combined, and which row is used when
							// several match, is decided by tRoomLoginCardManager.GetProperty.
							value = manager.GetProperty(parameters, targetField);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 根据数据库主键Id设置目标字段的值
		/// </summary>
		/// <param name="id">数据库主键Id</param>
		/// <param name="parameters">目标字段及值</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			// Update methods write no operation row before the change. A single row is written
			// after the update succeeds and includes a description of the change.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
			int value = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The change description is built from the id and the new values
							// before SetProperty modifies the row, so it is produced while the row
							// still holds its previous values.
							string updateLog = manager.GetUpdateLog(id, parameters);
							// value receives the row count reported by the manager for this single
							// id; the method returns that count directly.
							value = manager.SetProperty(id, parameters);
							// This row is written only when both GetUpdateLog and SetProperty
							// finished without throwing. A failed update leaves only exception
							// records in the user-center database.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id +"）：" + updateLog);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 根据条件设置目标字段的值
		/// </summary>
		/// <param name="whereParameter">条件字段</param>
		/// <param name="parameters">目标字段及值</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			// This overload resolves one Id from the condition and then updates by that Id, so at
			// most the single record whose Id GetProperty returns is changed, even if more records
			// match.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty02" + "，条件：（" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
			int value = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The condition pair is turned into one Id by reading FieldId. For
							// example, a condition of FieldCode equal to "A01" yields the Id of
							// that record, which the next two calls use.
							string id = manager.GetProperty(whereParameter, tRoomLoginCardEntity.FieldId);
							string updateLog = manager.GetUpdateLog(id, parameters);
							value = manager.SetProperty(id, parameters);
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02",System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 根据条件设置目标字段的值
		/// </summary>
		/// <param name="whereParameters">条件字段</param>
		/// <param name="parameters">目标字段及值</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			// Every record matching the conditions is updated, one at a time. No transaction is
			// begun here, unlike the overloads that take a field name and a value array.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty03" + "，条件（：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
			int value = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// GetProperties returns every matching Id. An empty result skips the
							// loop, so the method returns 0 and writes no operation rows.
							string[] ids = manager.GetProperties(whereParameters, tRoomLoginCardEntity.FieldId);
							foreach (string id in ids)
							{	
								string updateLog = manager.GetUpdateLog(id, parameters);
								// Affected counts are summed across ids. For example, three
								// matching ids that each report 1 make the method return 3.
								value += manager.SetProperty(id, parameters);
								// One operation row is written per updated id, each carrying that
								// id's change description, rather than one row for the whole
								// batch.
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}	
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 设置一批不同的数据（事务）
		/// </summary>
		/// <param name="name">查询条件字段</param>
		/// <param name="values">值列表</param>
		/// <param name="parameter">目标字段及值</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			// The lookup of ids and every update run inside one business-database transaction, so
			// either all updates are committed or, on an exception, the transaction is rolled
			// back.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameter) + "）");
			int value = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// The transaction starts before the Id lookup, so the read that
							// selects the rows and the updates that follow use the same
							// transaction on the business helper.
							dbHelper.BeginTransaction();
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// Records whose name column holds any of the given values are resolved
							// to their Ids. Values with no matching record add no Id to the array.
							string[] ids = manager.GetProperties(name, values, tRoomLoginCardEntity.FieldId);
							foreach (string id in ids)
							{	
								string updateLog = manager.GetUpdateLog(id, parameter);
								// Each resolved id gets the same single field and value. The
								// returned total is the sum of the per-id counts from the manager.
								value += manager.SetProperty(id, parameter);
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
							// The commit is reached only after every id has been updated and
							// logged. An exception in any iteration goes to the catch block
							// instead.
							dbHelper.CommitTransaction();
						}
						catch (System.Exception ex)
						{
							// The rollback is issued before the exception is logged. Operation
							// rows already written in the loop stay in the user-center database,
							// because that helper has no transaction of its own.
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 设置一批不同的数据（事务）
		/// </summary>
		/// <param name="name">查询条件字段</param>
		/// <param name="values">值列表</param>
		/// <param name="parameters">目标字段及值列表</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string,object>> parameters)
		{
			// This works like the previous overload but applies a list of field updates, and it
			// skips the Id lookup when the caller already passes Ids.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
			int value = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							dbHelper.BeginTransaction();
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							string[] ids = null;
							// The comparison uses name.ToLower(), so "Id", "ID" and "id" all take
							// the direct path. A null name throws here, inside the transaction,
							// and the catch block rolls it back.
							if(name.ToLower() != "id")
								ids = manager.GetProperties(name, values, tRoomLoginCardEntity.FieldId);
							else
								ids = Array.ConvertAll(values, item => item == null ? null : item.ToString());
							foreach (string id in ids)
							{	
								string updateLog = manager.GetUpdateLog(id, parameters);
								// Each id receives the whole parameter list, and the per-id counts
								// are summed into the result.
								value += manager.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
							// The commit follows the loop, so all ids in one call are written
							// together or rolled back together.
							dbHelper.CommitTransaction();
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}
		

		/// <summary>
		/// 根据用户设置批量对应更新 按主键更新
		/// </summary>
		/// <param name="ids">数据库主键</param>
		/// <param name="updateField">更新字段</param>
		/// <param name="updateValues">更新值</param>
		/// <returns>影响行数</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			// In this method the names are swapped relative to the rest of the class: dbHelper is
			// the user-center helper and dbHelperBusiness is the business helper. Keep that in
			// mind when editing the log or manager calls.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchProperties" + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) 
				+ "），对应更新（列" + updateField +"的值 " + string.Join(",", updateValues) + "）");
			int value = 0;

			// This helper is opened on the user-center connection and receives every
			// BaseLogManager and BaseExceptionManager write in this method.
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// A start row is written before any validation or update. It remains even when
					// the length check below rejects the call.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelperBusiness, userInfo);
							// The arrays are paired by position, so they must have equal length.
							// The check runs before BeginTransaction, so a mismatch such as 3 ids
							// and 2 values throws before any record is touched.
							if(ids.Length != updateValues.Length )
							{
								Exception exception = new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(dbHelper, userInfo, exception);
								throw exception;
							}
							dbHelperBusiness.BeginTransaction();
							// i is the shared position into updateValues and advances once per id,
							// keeping each id paired with the value at the same index.
							int i = 0;
							foreach (string id in ids)
							{
								string updateLog = manager.GetUpdateLog(id,new KeyValuePair<string, object>(updateField,updateValues[i]));
		 						// ids {"a","b"} with updateValues {"1","2"} set updateField to "1"
		 						// on record a and to "2" on record b. The affected counts are
		 						// summed into value.
		 						value += manager.SetProperty(id, new KeyValuePair<string, object>(updateField,updateValues[i]));
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
								i++;
							}
							// Committed only after every pair has been written and logged. Any
							// exception in the loop sends control to the catch block, which rolls
							// back the business transaction.
							dbHelperBusiness.CommitTransaction();
						}
						catch (System.Exception ex)
						{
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
				catch (System.Exception ex)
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
			return value;
		}

		/// <summary>
		/// 根据用户设置批量对应更新 按编号码更新
		/// </summary>
		/// <param name="codes">编号数组</param>
		/// <param name="updateField">更新字段</param>
		/// <param name="updateValues">更新值</param>
		/// <returns>影响行数</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			// This pairs codes with values by position, as SetBatchProperties does with ids. There
			// is no length check, so an updateValues array shorter than codes throws
			// IndexOutOfRangeException inside the transaction, which is then rolled back.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) 
				+ "），对应更新（列" + updateField +"的值 " + string.Join(",", updateValues) + "）");
			int value = 0;
			// As in SetBatchProperties, dbHelper here is the user-center helper used only for
			// logging, and dbHelperBusiness is the business helper.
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
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelperBusiness, userInfo);
							// The transaction starts after the manager is built and before the
							// first update, so all per-code updates are committed together.
							dbHelperBusiness.BeginTransaction();
							int i = 0;
							foreach (string code in codes)
							{
								// The update is addressed by a FieldCode condition directly,
								// without first resolving an Id. For codes {"A01","B02"} and
								// values {"x","y"}, the record coded A01 gets x and B02 gets y;
								// the counts are summed.
								value += manager.SetProperty(new KeyValuePair<string, object>(tRoomLoginCardEntity.FieldCode, code), new KeyValuePair<string, object>(updateField,updateValues[i]));
								// No change description is built here; the operation row records
								// only the code, the field name and the new value.
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）："+updateValues[i] );
								i++;
							}
							dbHelperBusiness.CommitTransaction();
						}
						catch (System.Exception ex)
						{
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}
		
		/// <summary>
		/// 获取数组值
		/// </summary>
		/// <param name="fieldName">查询条件字段名</param>
		/// <param name="values">值列表</param>
		/// <param name="targetField">目标字段名</param>
		/// <returns>目标值数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			// Returns one column's values for all records whose fieldName matches any of the given
			// values. The log line describes the filter as an IN match.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
			string[] value;										
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The result array comes straight from the manager. Its order, and
							// whether duplicates appear, are decided there.
							value = manager.GetProperties(fieldName, values, targetField);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}
	
		/// <summary>
		/// 获取数组值
		/// </summary>
		/// <param name="whereParameters">查询条件字段集</param>
		/// <param name="targetField">目标字段名</param>
		/// <returns>目标值数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string,object>> whereParameters, string targetField)
		{
			// This overload takes a list of condition pairs instead of one field and a value list.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties02" + "，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			string[] value;										
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The whole condition list goes to the manager in one call, and the
							// resulting array is returned unchanged.
							value = manager.GetProperties(whereParameters, targetField);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		#endregion	

		#region 自动化标准功能
		
		/// <summary>
		/// 新增一个对象
		/// </summary>
		/// <param name="entity">对象实体</param>
		/// <param name="statusCode">状态代码</param>
		/// <param name="statusMessage">状态信息</param>
		/// <returns>数据库主键Id</returns>
		public string Add(BaseUserInfo userInfo, tRoomLoginCardEntity entity, out string statusCode, out string statusMessage)
		{
			// statusCode is cleared first. statusMessage is assigned only on success; when the
			// method throws, neither out value reaches the caller.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Add");
			string value = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// AddEntity returns the new record's primary key as a string, and that
							// string becomes the method's return value.
							value = manager.AddEntity(entity);
							// The status is OKAdd whenever AddEntity returns without throwing. The
							// message text is then looked up for that code through the manager.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// The operation row is written after the insert, so it can include the
							// new Id.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（"+ value +")");
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 更新一个对象
		/// </summary>
		/// <param name="entity">tRoomLoginCard对象实体</param>
		/// <param name="statusCode">状态代码</param>
		/// <param name="statusMessage">状态信息</param>
		/// <returns>影响行数</returns>
		public int Update(BaseUserInfo userInfo, tRoomLoginCardEntity entity, out string statusCode, out string statusMessage)
		{
			// Follows the same shape as Add: the status outputs are set only after UpdateEntity
			// returns, and the operation row is written last.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Update");
			
			int value = 0;
			statusCode = string.Empty;
			
			string updateLog = string.Empty;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							
							// The change description is built from the entity before UpdateEntity
							// writes it, so it is produced while the stored record still holds its
							// previous values.
							updateLog = manager.GetUpdateLog(entity);
							value = manager.UpdateEntity(entity);
							// OKUpdate is set whenever UpdateEntity returns without throwing,
							// including when it reports 0 affected rows. Callers that need to know
							// whether a row changed should check the returned count.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// entity.Id is read for the log text after the update has run. The row
							// records the Id together with the change description.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() +"），"+ updateLog);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 设置删除状态
		/// </summary>
		///<param name="id">记录Id</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			// Marks one record deleted by Id. The operation row is written before the change runs.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted01" + "，Id（" + id + "）");
			int value = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// Because this row precedes the business call, it is recorded even when
					// SetDeleted later throws.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id +"）");
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The manager's SetDeleted receives the id together with false. The
							// list and array overloads in this class pass the same second
							// argument.
							value = manager.SetDeleted(id, false);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 设置删除状态
		/// </summary>
		/// <param name="parameter">条件</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			// Marks records deleted by one condition pair. The condition is logged twice, to the
			// text log and to the operation log, both before the change.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			// A null parameter.Value throws here, at the ToString call, before any database
			// connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			int value = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The single pair is wrapped into a one-element array for the
							// manager's array overload. Unlike the id and list overloads, no
							// second argument is passed.
							value = manager.SetDeleted(new KeyValuePair<string, object>[]{parameter});
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 设置删除状态
		/// </summary>
		/// <param name="parameters">条件</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			// Marks records deleted by a list of condition pairs; the list is formatted for both
			// logs before the change runs.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted03" + "，参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
			int value = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The list is passed with false as the second argument, the same value
							// the by-id overload uses.
							value = manager.SetDeleted(parameters, false);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 按编号设置删除状态
		/// </summary>
		/// <param name="code">编号</param>
		/// <returns>影响行数</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			// Marks records deleted by code. Unlike SetDeleted by id, the operation row here is
			// written only after the change succeeds.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeletedByCode" + "，Code（" + code + "）");
			int value = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The code becomes a one-element FieldCode condition array, so every
							// record the manager matches on that code is affected. The returned
							// value is the manager's count.
							value = manager.SetDeleted(new KeyValuePair<string, object>[]{new KeyValuePair<string, object>(tRoomLoginCardEntity.FieldCode, code)});
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}
		
		/// <summary>
		/// 批量新增一批对象
		/// </summary>
		/// <param name="entities">实体集合</param>
		/// <param name="statusCode">状态代码</param>
		/// <param name="statusMessage">状态信息</param>
		/// <returns>数据库主键Id</returns>
		public string BatchAdd(BaseUserInfo userInfo, tRoomLoginCardEntity[] entities, out string statusCode, out string statusMessage)
		{
			// Adds all entities inside one business transaction, so either every insert is
			// committed or all are rolled back.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchAdd");
			// value is overwritten by each insert, so the method returns the Id of the last entity
			// added. For three entities it returns the third one's Id; for an empty array it
			// returns string.Empty.
			string value = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							dbHelper.BeginTransaction();
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper,userInfo);
							foreach (tRoomLoginCardEntity entity in entities)
							{
								// Each AddEntity result is written to its own operation row before
								// the next entity is inserted.
								value = manager.AddEntity(entity);
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + value + "）");
							}
							// The status is set after the loop and before the commit. An empty
							// entities array still yields OKAdd and commits an empty transaction.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							dbHelper.CommitTransaction();
						}
						catch (System.Exception ex)
						{
							// The rollback undoes the business inserts only; operation rows
							// already written for earlier entities remain in the user-center
							// database.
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 批量更新一批对象
		/// </summary>
		/// <param name="entities">对象实体集合</param>
		/// <param name="statusCode">状态代码</param>
		/// <param name="statusMessage">状态信息</param>
		/// <returns>影响行数</returns>
		public int BatchUpdate(BaseUserInfo userInfo, tRoomLoginCardEntity[] entities, out string statusCode, out string statusMessage)
		{
			// Updates all entities inside one business transaction. The affected counts are
			// summed, so an empty array returns 0 with OKUpdate.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchUpdate");
			int value = 0;
			statusCode = string.Empty;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							dbHelper.BeginTransaction();
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper,userInfo);
							foreach (tRoomLoginCardEntity entity in entities)
							{
								// Each entity's change description is built before its own
								// UpdateEntity call, in the same order as the single-entity
								// Update.
								string updateLog = manager.GetUpdateLog(entity);
								// Adding the per-entity counts makes, for example, three entities
								// that each report 1 return 3.
								value += manager.UpdateEntity(entity);
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
							}
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							dbHelper.CommitTransaction();
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}	
		
		/// <summary>
		/// 批量设置删除状态
		/// </summary>
		/// <param name="ids">数据库主键数组</param>
		/// <returns>影响行数</returns>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			// Marks a set of Ids deleted with one manager call inside a transaction. The Ids are
			// logged to both logs before the change runs.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDelete，批量设置删除标志 ids：" + string.Join(",",ids) );
			int value = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",",ids) );
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The transaction begins after the manager is built and covers only
							// the single SetDeleted call below.
							dbHelper.BeginTransaction();
							// The whole Id array goes to the manager in one call with false as the
							// second argument, and its count is returned unchanged.
							value = manager.SetDeleted(ids, false);
							dbHelper.CommitTransaction();
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}
		
		/// <summary>
		/// 批量设置删除状态-按编号设置删除状态
		/// </summary>
		/// <param name="codes">编号数组</param>
		/// <returns>影响行数</returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo,string[] codes)
		{
			// Resolves codes to Ids first, then marks those Ids deleted inside a transaction. The
			// operation row lists the resolved Ids, not the codes.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo,System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDeleteByCodes，Code：" + string.Join(",",codes) );
			int value = 0;
			// ids is declared outside the using blocks but is read only inside them, after the
			// lookup has assigned it.
			string[] ids = null;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomLoginCardManager manager = new tRoomLoginCardManager(dbHelper, userInfo);
							// The Id lookup runs before BeginTransaction, so it is not part of the
							// transaction that covers the delete. Codes with no matching record
							// contribute no Id.
							ids = manager.GetProperties(tRoomLoginCardEntity.FieldCode, codes, tRoomLoginCardEntity.FieldId);
							dbHelper.BeginTransaction();
							// The resolved Ids go to the same SetDeleted overload that
							// BatchSetDelete uses, again with false as the second argument.
							value = manager.SetDeleted(ids, false);
							dbHelper.CommitTransaction();
							// This row is written after the commit, so it appears only when the
							// delete succeeded, and it lists the Ids that were resolved from the
							// codes.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",",ids) );
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			// EndDebug is reached only on a normal return; the rethrow paths above skip it, as in
			// every method of this class.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		#endregion	
	}
}
