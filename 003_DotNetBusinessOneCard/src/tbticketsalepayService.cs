/*
 * Exposes create, read, update and soft-delete operations on one business table as a WCF service,
 * with text logging, operation logging and debug timing around every call. Each public method
 * follows the same path: start a debug timer, write a text log line, open a helper on the
 * user-center database, open a second helper on the business database, then either build a
 * tbticketsalepayManager over the business helper or, for paging, call DbLogic directly. Both
 * helpers are closed in finally blocks, and the timer is stopped after they close. The user-center
 * helper carries only operation-log and exception-log entries, while every table read and write
 * goes through the business helper. Several write methods run inside a transaction on the business
 * helper, but log entries written during that work use the other connection and are outside the
 * transaction.
 */
using System;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;
using System.Collections.Generic;


namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tbticketsalepayService 业务类。
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class tbticketsalepayService : MarshalByRefObject, ItbticketsalepayService, ItbticketsalepayServiceAuto
	{
		/// <summary>
		/// 服务名
		/// </summary>
		private string serviceName = "tbticketsalepay";

		/// <summary>
		/// 系统中心数据库名
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

		/// <summary>
		/// 业务平台数据库名
		/// </summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;



		#region 标准方法
		/// <summary>
		/// 获取数据表
		/// </summary>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// StartDebug returns a start value that is handed back to EndDebug at the end.
			// EndDebug sits after the using blocks, so a call that throws never reaches it.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// The text log is written before any connection opens. A null userInfo or a null
			// values array throws at this line, and nothing reaches either database.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");

			// Placeholder named after the entity table. On success the manager's result replaces
			// it; on failure the exception leaves the method and this instance is never returned.
			DataTable dt = new DataTable(tbticketsalepayEntity.TableName);

			// The user-center helper is opened first and closed last. It therefore outlives the
			// business helper and is still open to record exceptions raised while the business
			// helper is in use.
			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				// This outer try covers opening the user-center connection, the operation log
				// entry and the whole nested business block. Whatever it catches is written to the
				// exception log and rethrown, so a failure rethrown from the inner catch passes
				// through this catch as well.
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

					// A second, independent connection used for the business table. The manager
					// built below receives only this helper, never the user-center one.
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						// Failures in this block are written to the exception log through the
						// user-center helper, which is already open, and are then rethrown to the
						// outer catch.
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例化对象
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							dt = manager.GetDataTable(fieldName, values, tbticketsalepayEntity.FieldSortCode);
							// The returned table is renamed to the entity table name whatever the
							// manager produced, because a DataTable sent through WCF serialization
							// needs a non-empty TableName.
							dt.TableName = tbticketsalepayEntity.TableName;
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			// Pairs with StartDebug above, using the same MethodBase and the start value it
			// returned.
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return dt;
		}

		/// <summary>
		/// 获取数据表
		/// </summary>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			// Passes the caller's select, where and sort strings to the manager unchanged, except
			// for the sort default applied below.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// A null selectField, whereSql or sort concatenates as empty text, so this line still
			// builds when the optional arguments are left out.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

			// A null or empty sort falls back to the entity's sort-code column. For example,
			// GetDataTable(user) with all defaults orders by FieldSortCode, while a sort of "Id
			// DESC" is passed on unchanged.
			if (String.IsNullOrEmpty(sort))
			{
				sort = tbticketsalepayEntity.FieldSortCode;
			}
			DataTable dt = new DataTable(tbticketsalepayEntity.TableName);

			// Used here only for the "获取数据表02" operation entry and for exception logging. The
			// query itself runs on the business helper.
			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例化对象
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							dt = manager.GetDataTable(selectField, whereSql, sort);
							// Renamed for the same reason as in the fieldName/values overload, so
							// all three GetDataTable overloads return a table with the same name.
							dt.TableName = tbticketsalepayEntity.TableName;
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return dt;
		}

		/// <summary>
		/// 获取数据表
		/// </summary>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			// The conditions arrive as column/value pairs instead of a where string. The debug,
			// logging and connection handling are the same as in the other readers.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// ConvertUtil.ParametersToString renders the pairs only for this text line. The list
			// itself goes to the manager as given.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

			// Applies the same default as the whereSql overload, so null and an empty sort string
			// behave alike.
			if (String.IsNullOrEmpty(sort))
			{
				sort = tbticketsalepayEntity.FieldSortCode;
			}
			DataTable dt = new DataTable(tbticketsalepayEntity.TableName);

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						// The manager call below takes selectField first and parameters second,
						// which is the reverse of this method's own argument order. Keep the two
						// orders matched when editing either signature.
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例化对象
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							dt = manager.GetDataTable(selectField, parameters, sort);
							dt.TableName = tbticketsalepayEntity.TableName;
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return dt;
		}


		/// <summary>
		/// 获取数据表
		/// </summary>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			// Paging skips tbticketsalepayManager and calls DbLogic directly with the business
			// helper.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Only pageIndex is written to this line; pageSize and group are left out of it.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

			// Unlike the other table readers, this method gives sort no default. A null or empty
			// sort is passed to DbLogic as is.
			DataTable dt = new DataTable(tbticketsalepayEntity.TableName);

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						// DbLogic receives the table name and FieldId along with the paging
						// values, and sets recordCount through its own out parameter. If it
						// throws, recordCount is never assigned, which C# allows because the
						// exception leaves the method.
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 执行逻辑操作
							dt = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, tbticketsalepayEntity.TableName, tbticketsalepayEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							// Renamed like the GetDataTable results, whatever DbLogic named its
							// table.
							dt.TableName = tbticketsalepayEntity.TableName;
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return dt;
		}

		/// <summary>
		/// 获取实体01
		/// </summary>
		public tbticketsalepayEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			// Fetches a single entity by id; the id string goes to the manager unchanged.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
			// Starts as null and takes whatever manager.GetEntity returns. No not-found check is
			// made here, so for a missing id the caller receives the manager's own result.
			tbticketsalepayEntity entity = null;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						// The manager is built per call over the freshly opened business helper
						// and is discarded when this method returns.
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							entity = manager.GetEntity(id);
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return entity;
		}

		/// <summary>
		/// 获取实体
		/// </summary>
		public tbticketsalepayEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			// Mirrors GetEntity, but the manager looks the row up by its code instead of its id.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
			// Null until the manager returns. It is returned as received, with no further check.
			tbticketsalepayEntity entity = null;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							entity = manager.GetEntityByCode(code);
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return entity;
		}
		
		/// <summary>
		/// 按 Code 取 Id
		/// </summary>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			// Resolves a code to the row's id through a single-condition property lookup.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
			// Declared without a value. Its only assignment is inside the inner try, and every
			// path that skips it ends in a rethrow, so the compiler accepts the return at the end.
			string returnValue;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						// The lookup is GetProperty with one condition, FieldCode equal to code,
						// and FieldId as the column to read. For example, code "A01" yields the Id
						// column of the row whose code is "A01".
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							returnValue = manager.GetProperty(new KeyValuePair<string, object>(tbticketsalepayEntity.FieldCode, code), tbticketsalepayEntity.FieldId);
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}		
		
		/// <summary>
		/// 按Code取Name
		/// </summary>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			// Uses the same FieldCode condition as GetIdByCode but reads FieldName instead of
			// FieldId.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
			// Assigned only inside the inner try. Failure paths all rethrow, so a returned value
			// always comes from the manager.
			string returnValue;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							returnValue = manager.GetProperty(new KeyValuePair<string, object>(tbticketsalepayEntity.FieldCode, code), tbticketsalepayEntity.FieldName);
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}
		
		/// <summary>
		/// 按Id取Name
		/// </summary>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			// Uses the Id argument as a FieldId condition and reads FieldName, the reverse
			// direction of GetIdByCode.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
			string returnValue;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						// Same connection order as the other readers: the operation entry is
						// already written on the user-center helper before this block opens the
						// business one.
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							returnValue = manager.GetProperty(new KeyValuePair<string, object>(tbticketsalepayEntity.FieldId, Id), tbticketsalepayEntity.FieldName);
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 获取属性01
		/// </summary>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			// Reads any column, named by targetField, from the row whose FieldId equals id.
			// GetNameById is this same call with targetField fixed to FieldName.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

					// A null id or targetField concatenates as empty text, so the text log cannot
					// fail on them.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

			string returnValue;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							returnValue = manager.GetProperty(new KeyValuePair<string, object>(tbticketsalepayEntity.FieldId, id), targetField);
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

				/// <summary>
		/// 获取属性02
		/// </summary>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			// Takes a single arbitrary column/value condition instead of an id. The pair is passed
			// to the manager unchanged.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

					// parameter.Value.ToString() runs before any connection opens. A null Value
					// therefore throws NullReferenceException here, and nothing is written to
					// either database.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

			string returnValue;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							returnValue = manager.GetProperty(parameter, targetField);
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 获取属性03
		/// </summary>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			// Takes a list of column/value conditions; how several pairs are combined is left to
			// the manager.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// ConvertUtil.ParametersToString formats the list for the text log only.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

			string returnValue;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							returnValue = manager.GetProperty(parameters, targetField);
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 根据ID设置列值字典
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			// Updates the columns listed in parameters on the row with this id, with no
			// transaction. Unlike the readers, no operation entry is written before the business
			// work; the only entry comes after the update succeeds.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

			// Stays 0 until manager.SetProperty returns. Its result is passed back unchanged.
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						// GetUpdateLog runs before SetProperty, so the description is built while
						// the row still holds its old values. The operation entry carrying that
						// description is written only after the write returns.
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 获取日志
							string updateLog = manager.GetUpdateLog(id, parameters);

							// 执行逻辑操作
							returnValue = manager.SetProperty(id, parameters);

							// 记录日志，多表联动时使用共用的 SQL 连接
							BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 根据条件设置列值
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			// Resolves the where condition to one id, then updates by that id exactly as the
			// id-based overload does.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// ParametersToString is called here with a single pair for the condition and with a
			// list for the updates.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// A single id string is read from the where pair, and both the update
							// and the log entry use it. The update then runs by id rather than by
							// the original condition: for example, (Code, "A01") becomes the Id of
							// that row, which is passed to SetProperty(id, parameters).
							string id = manager.GetProperty(whereParameter, tbticketsalepayEntity.FieldId);
							// 获取日志
							string updateLog = manager.GetUpdateLog(id, parameters);

							// 执行逻辑操作
							returnValue = manager.SetProperty(id, parameters); ;

							// 记录日志，多表联动时使用共用的 SQL 连接
							BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 根据列名和列值设置列值
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			// Applies the same list of updates to every row matching all the where pairs, one id
			// at a time.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// Every id returned for the where pairs is updated separately.
							// returnValue sums the per-row results: three rows each returning 1
							// give 3, and no matching row gives 0 with no log entries.
							string[] ids = manager.GetProperties(whereParameters, tbticketsalepayEntity.FieldId);
							// No transaction is begun in this overload, so rows updated before a
							// failing id keep their new values when the exception is rethrown.
							foreach (var id in ids)
							{
								// 获取日志
								string updateLog = manager.GetUpdateLog(id, parameters);

								// 执行逻辑操作
								returnValue += manager.SetProperty(id, parameters);

								// 记录日志，多表联动时使用共用的 SQL 连接
								BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 根据列名和列值设置列值字典
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			// Applies one column/value update to every row selected by name and values, inside a
			// transaction on the business helper.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// String.Join over object[] calls ToString on each value for the log. A null values
			// array throws at this line, before any connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);//启动数事物
							// The transaction covers the id lookup and every per-id update on the
							// business connection. Log entries written inside the loop use the
							// user-center connection and are not undone by a rollback.
							dbHelperBusiness.BeginTransaction();

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// Resolves the rows selected by name and values to their Id column.
							// Each resolved id then gets the same single-pair update and its own
							// log entry.
							string[] ids = manager.GetProperties(name, values, tbticketsalepayEntity.FieldId);
							foreach (var id in ids)
							{
								// 获取日志
								string updateLog = manager.GetUpdateLog(id, parameter);

								// 执行逻辑操作
								returnValue += manager.SetProperty(id, parameter);

								// 记录日志，多表联动时使用共用的 SQL 连接
								BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
							
							// Commits only after the loop finishes. returnValue then holds the
							// summed count; for example, two ids each reporting 1 give 2.
							dbHelperBusiness.CommitTransaction();//提交数据库事物
						}
						catch (Exception ex)
						{
							// Any failure in the lookup or the loop rolls back every update made
							// in this call before the exception is logged and rethrown.
							dbHelperBusiness.RollbackTransaction();//回滚数据事物
							
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}
		
		/// <summary>
		/// 根据列名和列值设置列值字典
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			// Same as the single-pair form but with a list of updates, plus a shortcut when name
			// refers to the id column itself.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导，启动可能要修改的事物
							dbHelperBusiness.Open(BusinessDbConnection);
							// Begun right after opening, so the optional id lookup and all updates
							// below share one transaction.
							dbHelperBusiness.BeginTransaction();

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							string[] ids = null;
							// ToLower makes the test case-insensitive, so "Id" or "ID" skips the
							// lookup and treats the values as the ids. For example, values {5,
							// "A7", null} become {"5", "A7", null}. Any other name, such as
							// "Code", is resolved through GetProperties. A null name throws here
							// inside the transaction and takes the rollback path.
							if (name.ToLower() != "id")
								ids = manager.GetProperties(name, values, tbticketsalepayEntity.FieldId);
							else
								ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
							// Each id, including a null converted from a null value, is passed as
							// is to GetUpdateLog and SetProperty.
							foreach (var id in ids)
							{
								// 获取日志
								string updateLog = manager.GetUpdateLog(id, parameters);

								// 执行逻辑操作
								returnValue += manager.SetProperty(id, parameters);

								// 记录日志，多表联动时使用共用的 SQL 连接
								BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
							
							// Reached only after every id has been updated and logged.
							dbHelperBusiness.CommitTransaction();//提交数据库事物
						}
						catch (Exception ex)
						{
							// Undoes the lookup and all updates on the business connection.
							// Entries already added through the user-center helper stay.
							dbHelperBusiness.RollbackTransaction();//回滚数据事物
							
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}
		
				/// <summary>
		/// 批量更新数据
		/// </summary>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			// Writes updateField on each id with the value at the same position in updateValues,
			// all within one transaction.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// A null ids or updateValues array makes String.Join throw at this line, before either
			// database is touched.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
			
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);
							// The two arrays must have the same length. For example, three ids
							// with two values are rejected here, before BeginTransaction and
							// before any row changes, and the error is logged through the
							// user-center helper and then thrown.
							if( ids.Length != updateValues.Length)
							{
								Exception ex2=new Exception("源键值数组与更新键值数组数量不符");
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex2);
							// 抛出异常
							throw ex2;
							}
							// Begun only after the length check passes; it covers every per-id
							// update in the loop below.
							dbHelperBusiness.BeginTransaction();
							//先批量更新完所有本业务的字段，再根据列表记录轨迹
							int idIndex=0;
							// idIndex walks alongside the foreach so that ids[i] receives
							// updateValues[i]. For example, ids {"a","b"} with values {"x","y"}
							// set updateField to "x" on a and to "y" on b.
							foreach (var id in ids)
							{
								// 获取日志
								string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[idIndex]));

								// 执行逻辑操作
								returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[idIndex]));

								// 记录日志
								BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
								
								// Advanced after the log entry, so the next id reads the next
								// value.
								idIndex++;
							}
						
							//提交数据库事物
							dbHelperBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelperBusiness.RollbackTransaction();//回滚数据事物
							
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}
		
		
		/// <summary>
		/// 按编号批量更新数据
		/// </summary>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			// Updates by a code condition directly, without resolving ids or building an update
			// description first.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// A null codes or updateValues array throws in String.Join here, before any connection
			// opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
			
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);
							// Begun after the manager is built; every per-code update below shares
							// this transaction.
							dbHelperBusiness.BeginTransaction();
							
							//先批量更新完所有本业务的字段，再根据列表记录轨迹
							int idIndex=0;
							// Nothing checks the array lengths here. updateValues is read by
							// position, so with codes {"A","B","C"} and values {"1","2"} the pass
							// for "C" throws IndexOutOfRangeException, and the rollback undoes the
							// updates for "A" and "B". Extra values are ignored.
							foreach (var code in  codes)
							{
									// 执行逻辑操作
		                            returnValue += manager.SetProperty(new KeyValuePair<string, object>(tbticketsalepayEntity.FieldCode, code), new KeyValuePair<string, object>(updateField , updateValues[idIndex]));

									// 记录日志
			                        BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code("+ code+ ")，字段（"+ updateField+ "）：" + updateValues[idIndex]);
									
									// Moves to the next value after the log entry. The entry
									// records the raw code and value instead of a manager-built
									// description.
									idIndex++;
							}
						
							//提交数据库事物
							dbHelperBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelperBusiness.RollbackTransaction();//回滚数据事物
							
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 根据条件获取列数组
		/// </summary>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			// Returns targetField for every row selected by fieldName and values, as a string
			// array.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

					// A null values array throws in String.Join here, before any connection opens.
					LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);

			string[] returnValue;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							returnValue = manager.GetProperties(fieldName, values, targetField);
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 根据条件获取列数组
		/// </summary>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			// Same as the fieldName/values form, but the rows are selected by a list of
			// column/value pairs.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

			string[] returnValue;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						// Read-only, so no transaction is begun; the manager's array is returned
						// unchanged.
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							returnValue = manager.GetProperties(whereParameters, targetField);
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 新增
		/// </summary>
		public string Add(BaseUserInfo userInfo, tbticketsalepayEntity entity, out string statusCode, out string statusMessage)
		{
			// Inserts one entity and returns the id string produced by the manager, along with a
			// status code and message.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
			// statusCode starts empty. statusMessage is assigned only on success, which C# allows
			// because every failure path ends in a throw.
			string returnValue = string.Empty;
			statusCode = string.Empty;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							returnValue = manager.AddEntity(entity);
							// Both status values are set only after AddEntity returns, and
							// GetStateMessage derives the message from that same code string.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);

							// 记录日志，多表联动时使用共用的 SQL 连接
							BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 更新操作
		/// </summary>
		public int Update(BaseUserInfo userInfo, tbticketsalepayEntity entity, out string statusCode, out string statusMessage)
		{
			// Updates one entity, recording a description of its changes, with no transaction.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
			int returnValue = 0;
			statusCode = string.Empty;
			// Declared outside the using blocks but filled and read only inside the inner try.
			string updateLog = string.Empty;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						// GetUpdateLog(entity) runs before UpdateEntity, so the description is
						// built against the row as it stands before the write. The log entry then
						// also reads entity.Id, so a null entity fails at the first of these
						// calls.
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 获取更新日志
							updateLog = manager.GetUpdateLog(entity);
							// 执行逻辑操作
							returnValue = manager.UpdateEntity(entity);
							// Set only after UpdateEntity returns; on failure neither out value
							// reaches the caller because the method throws.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);

							// 记录日志，多表联动时使用共用的 SQL 连接
							BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 置删除状态
		/// </summary>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			// Soft-deletes one row by id. The operation entry is written before the business
			// connection opens, so it exists even when the delete then fails.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						// The id is passed with false to manager.SetDeleted, and no transaction is
						// begun here.
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							returnValue = manager.SetDeleted(id, false);
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 置删除状态
		/// </summary>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			// Single-condition form of the soft delete; the condition goes to the manager wrapped
			// in a one-element array.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// A null parameter.Value throws NullReferenceException here, before either connection
			// opens. The same expression is used again in the operation log entry below.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 置删除状态
		/// </summary>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			// List-condition form. The list is passed to the manager with false, the same flag the
			// id overload uses.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// ParametersToString formats the list for the text log here and again for the
			// operation entry.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							returnValue = manager.SetDeleted(parameters, false);
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 按编号置删除状态
		/// </summary>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			// Soft-deletes by code. Unlike the other SetDeleted overloads, its operation entry is
			// written only after the delete succeeds.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						// The code becomes a one-element array holding a FieldCode pair, the same
						// array form SetDeleted02 builds from its parameter.
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tbticketsalepayEntity.FieldCode, code) });

							// 记录日志，多表联动时使用共用的 SQL 连接
							BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
						}
						catch (Exception ex)
						{
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 批量新增
		/// </summary>
		public string BatchAdd(BaseUserInfo userInfo, tbticketsalepayEntity[] entities, out string statusCode, out string statusMessage)
		{
			// Inserts all entities inside one transaction, writing one log entry per insert.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
			// Holds only the most recent id, since each pass of the loop overwrites it.
			string returnValue = string.Empty;
			statusCode = string.Empty;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);
							// Begun before the manager is built, so every AddEntity call below
							// shares this transaction.
							dbHelperBusiness.BeginTransaction();

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							foreach (tbticketsalepayEntity entity in entities)
							{
								// Overwritten on each pass, so the method returns the id of the
								// last entity added; for three entities, that is the third id. An
								// empty array adds nothing, returns string.Empty and still reports
								// OKAdd.
								returnValue = manager.AddEntity(entity);

								// 记录日志，多表联动时使用共用的 SQL 连接
								BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
							}
							
							// The status values are set before the commit. If the commit throws,
							// the exception replaces them and the caller receives neither.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);

							dbHelperBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Removes every entity added in this call. Per-entity log entries
							// already written through the user-center helper remain.
							dbHelperBusiness.RollbackTransaction();
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 批量更新操作
		/// </summary>
		public int BatchUpdate(BaseUserInfo userInfo, tbticketsalepayEntity[] entities, out string statusCode, out string statusMessage)
		{
			// Updates all entities inside one transaction and returns the summed result of
			// UpdateEntity.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
			int returnValue = 0;
			statusCode = string.Empty;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);
							// Covers every UpdateEntity call in the loop below.
							dbHelperBusiness.BeginTransaction();

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							foreach (tbticketsalepayEntity entity in entities)
							{
								// Built before UpdateEntity for each entity in turn, so each
								// description reflects that row's state before its own update.
								string updateLog = manager.GetUpdateLog(entity);
								// Summed across the batch; for example, two entities each
								// reporting 1 give 2.
								returnValue += manager.UpdateEntity(entity);

								// 记录日志，多表联动时使用共用的 SQL 连接
								BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
							}
							
							// Set only after the whole loop completes, just before the commit.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							dbHelperBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Undoes every update in the batch on the business connection. The
							// per-entity log entries stay.
							dbHelperBusiness.RollbackTransaction();
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 批量置删除状态
		/// </summary>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			// Soft-deletes all ids with one manager call inside one transaction.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// A null ids array throws in String.Join here, before the user-center connection
			// opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
			int returnValue = 0;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					// 记录日志，共用 SQL 连接
					BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);
							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);
							// Begun after the manager is built. It wraps the single SetDeleted
							// call that receives the whole ids array with false.
							dbHelperBusiness.BeginTransaction();
							// 执行逻辑操作
							returnValue = manager.SetDeleted(ids, false);

							dbHelperBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelperBusiness.RollbackTransaction();
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}

		/// <summary>
		/// 批量置删除状态 By codes
		/// </summary>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			// Resolves the codes to ids, then soft-deletes those ids in one call.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
			int returnValue = 0;
			// Holds the ids resolved from the codes. The log entry below lists these ids, not the
			// codes that were passed in.
			string[] ids = null;

			using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// 打开SQL向导
					dbHelperCenter.Open(UserCenterDbConnection);

					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							// 打开SQL向导
							dbHelperBusiness.Open(BusinessDbConnection);

							// 实例作业逻辑类
							tbticketsalepayManager manager = new tbticketsalepayManager(dbHelperBusiness, userInfo);

							// 执行逻辑操作
							ids = manager.GetProperties(tbticketsalepayEntity.FieldCode, codes, tbticketsalepayEntity.FieldId);
							// The code-to-id lookup above runs before this point, so only the
							// SetDeleted call is inside the transaction.
							dbHelperBusiness.BeginTransaction();
							returnValue = manager.SetDeleted(ids, false);
							// The operation entry listing the resolved ids is written only after
							// this commit.
							dbHelperBusiness.CommitTransaction();
							// 记录日志，多表联动时使用共用的 SQL 连接
							BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
						}
						catch (Exception ex)
						{
							dbHelperBusiness.RollbackTransaction();
							// 写入异常日志
							BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
							// 抛出异常
							throw ex;
						}
						finally
						{
							// 关闭SQL向导
							dbHelperBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// 写入异常日志
					BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
					// 抛出异常
					throw ex;
				}
				finally
				{
					// 关闭SQL向导
					dbHelperCenter.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}


		#endregion

	}
}
