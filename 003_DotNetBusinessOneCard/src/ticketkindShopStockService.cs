/*
 * Exposes reads, lookups, paging, single and batch writes and delete-marking on
 * ticketkindShopStock rows as a WCF service. Most methods follow one shape: start a debug timer,
 * write a text log line, open a user-center database helper, open a business database helper
 * inside it, pass the work to a ticketkindShopStockManager built on the business helper, then
 * close both helpers in finally blocks. The user-center connection carries the operation log
 * (BaseLogManager) and exception records (BaseExceptionManager), while all table reads and writes
 * go through the business connection. Read methods write the operation log before querying,
 * whereas the SetProperty family, Add, Update and the batch add and update methods write it after
 * the manager call returns. Multi-row writes other than SetProperty03 wrap their loop in a
 * business-db transaction and roll back on any exception. Errors are logged and rethrown, so
 * EndDebug runs only for calls that succeed.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.ServiceModel;
using System;
using System.Reflection;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// ticketkindShopStock服务
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class ticketkindShopStockService : MarshalByRefObject, IticketkindShopStockService, IticketkindShopStockServiceAuto
	{
		/// <summary>
		/// 服务名，用于记录日志
		/// </summary>
		string serviceName = "ticketkindShopStock";
		/// <summary>
		/// Both connection strings are read once, when the service instance is created, so a later
		/// change to BaseSystemInfo does not reach an instance that already exists. This one opens
		/// the database that receives operation log entries and exception records.
		/// </summary>
		readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		/// <summary>
		/// Connection string for the business database that holds the ticketkindShopStock table;
		/// every manager and DbLogic call in this class runs on a helper opened with it.
		/// </summary>
		readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

		#region 获取属性值 GetProperty
        /// <summary>
        /// 取数据表
        /// fieldName in values
        /// </summary>
        /// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">选择字段名</param>
		/// <param name="values">条件组</param>
		/// <returns></returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// Returns rows whose fieldName equals any entry of values, always ordered by
			// FieldSortCode because this overload takes no sort argument. A null values array
			// makes string.Join throw in the log line below, before either database is opened.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

			// Pre-created with the entity's table name so dt is never null inside the method; on
			// success the manager's table replaces it.
			DataTable dt = new DataTable(ticketkindShopStockEntity.TableName);
			// The user-center helper is opened first and outlives the business helper, because the
			// catch blocks around the business work need an open user-center connection to record
			// failures.
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					// The operation is logged before the query runs, so the entry exists even when
					// the query then fails.
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							dt = dalticketkindShopStock.GetDataTable(fieldName, values, ticketkindShopStockEntity.FieldSortCode);
							// The returned table is renamed to the entity's table name, so callers
							// can rely on TableName whatever name the manager gave it.
							dt.TableName = ticketkindShopStockEntity.TableName;
						}
						catch (Exception ex)
						{
							// A failure in the business work is logged here and rethrown; it then
							// passes through the outer catch, which logs it again before
							// rethrowing.
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							// Runs on success and on failure, before the using block disposes the
							// helper.
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}

			// Reached only when no exception escaped, so the recorded timing covers successful
			// calls only.
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return dt;
		}

		/// <summary>
		/// 取数据表
		/// 从数据库中获取DataTable
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="selectField">要选择的字段用逗号进行分隔，如果为空则选择全部字段</param>
		/// <param name="whereSql">查询条件</param>
		/// <param name="sort">排序</param>
		/// <returns>数据列表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			// Filters with caller-supplied SQL text; selectField, whereSql and sort are all
			// forwarded to the manager as given, apart from the sort fallback below.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
			// A null or empty sort falls back to FieldSortCode: sort = "" becomes FieldSortCode,
			// while sort = "Name DESC" is passed through unchanged.
			if (string.IsNullOrEmpty(sort))
			{
				sort = ticketkindShopStockEntity.FieldSortCode;
			}

			DataTable dt = new DataTable(ticketkindShopStockEntity.TableName);
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// whereSql is raw text, so its syntax has to suit the business
							// database type chosen by BaseSystemInfo.BusinessDbType.
							dt = dalticketkindShopStock.GetDataTable(selectField, whereSql, sort);
							dt.TableName = ticketkindShopStockEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			// Timing is recorded only on success; a thrown exception skips this line.
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return dt;
		}

		/// <summary>
		/// 取数据表
		/// 从数据库中获取DataTable
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">参数列表</param>
		/// <param name="selectField">要选择的字段用逗号进行分隔，如果为空则选择全部字段</param>
		/// <param name="sort">排序</param>
		/// <returns>数据列表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			// Filters with key/value pairs instead of SQL text; the same parameters list is used
			// both for the log text and for the query.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// ConvertUtil.ParametersToString renders the pairs only for this log line; the list
			// itself reaches the manager unchanged.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
			if (string.IsNullOrEmpty(sort))
			{
				sort = ticketkindShopStockEntity.FieldSortCode;
			}

			DataTable dt = new DataTable(ticketkindShopStockEntity.TableName);
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// The manager takes selectField first and the parameter list second,
							// the reverse of this method's own parameter order.
							dt = dalticketkindShopStock.GetDataTable(selectField, parameters, sort);
							dt.TableName = ticketkindShopStockEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return dt;
		}

		/// <summary>
		/// 取分页数据表
		/// 从数据库中获取分页的DataTable
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="recordCount">返回记录数</param>
		/// <param name="sort">排序字段</param>
		/// <param name="pageIndex">页索引</param>
		/// <param name="pageSize">页大小</param>
		/// <param name="selectField">选择字段，为空则选择全部</param>
		/// <param name="whereSql">where语句</param>
		/// <param name="group">group by语句</param>
		/// <returns>数据列表</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			// Unlike the other reads, this one skips ticketkindShopStockManager and calls
			// DbLogic.GetDataTableByPage directly, with the entity's table name and FieldId as the
			// key column. sort is passed as given, with no FieldSortCode fallback.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
			DataTable dt = new DataTable(ticketkindShopStockEntity.TableName);
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					// Logged before the page is fetched, so failed page requests are also
					// recorded.
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
					
					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							// recordCount is filled by DbLogic; as an out argument it must be
							// assigned whenever this method returns normally, and on an exception
							// the caller gets the exception instead of a count.
							dt = DbLogic.GetDataTableByPage(db, out recordCount, ticketkindShopStockEntity.TableName, ticketkindShopStockEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							dt.TableName = ticketkindShopStockEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return dt;
		}

        /// <summary>
        /// 取实体
        /// 根据主键Id获取业务实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
		/// <param name="id">主键值</param>
		/// <returns>业务实体</returns>
		public ticketkindShopStockEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			// Fetches one entity by primary key; entity starts as null and is replaced by whatever
			// the manager's GetEntity returns, with no further check here.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
			ticketkindShopStockEntity entity = null;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// Any no-row case is left to the manager's GetEntity; this method
							// passes its result through as is.
							entity = dalticketkindShopStock.GetEntity(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return entity;
		}

        /// <summary>
        /// 按编号取实体
        /// 根据编号获取业务实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>业务实体</returns>
		public ticketkindShopStockEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			// Same flow as GetEntity, but the lookup key is the code value and the manager's
			// GetEntityByCode decides which row matches.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
			ticketkindShopStockEntity entity = null;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// The result is returned unchanged, including any null the manager
							// gives back.
							entity = dalticketkindShopStock.GetEntityByCode(code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return entity;
		}

		/// <summary>
		/// 按编号取Id
		/// 根据编号获取业务实体主键值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>业务实体主键值</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			// Resolves a code to its primary key by asking the single-pair GetProperty for FieldId
			// where FieldCode equals code; if several rows share a code, the manager decides which
			// Id comes back.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
			// Left unassigned here; the compiler accepts this because every path either assigns
			// value in the inner try or throws.
			string value;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// The condition is one equality pair, FieldCode = code, and the target
							// column is FieldId.
							value = dalticketkindShopStock.GetProperty(new KeyValuePair<string, object>(ticketkindShopStockEntity.FieldCode, code), ticketkindShopStockEntity.FieldId);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 根据Code获取Name
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>业务实体Name值</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			// Same single-pair lookup as GetIdByCode, but the column read back is FieldName
			// instead of FieldId.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
			string value;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// Condition FieldCode = code, target FieldName; the result is whatever
							// string the manager produces for that column.
							value = dalticketkindShopStock.GetProperty(new KeyValuePair<string, object>(ticketkindShopStockEntity.FieldCode, code), ticketkindShopStockEntity.FieldName);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 获取Name
		/// 根据主键Id获取业务实体Name值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="Id">主键Id</param>
		/// <returns>业务实体Name值</returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			// Reads FieldName for the row whose FieldId equals Id, through the same single-pair
			// GetProperty the code lookups use.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
			string value;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// The key pair is built from FieldId, so Id is matched against the
							// primary key column.
							value = dalticketkindShopStock.GetProperty(new KeyValuePair<string, object>(ticketkindShopStockEntity.FieldId, Id), ticketkindShopStockEntity.FieldName);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 获取属性值
		/// 按主键Id获取业务实体中指定的字段值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">主键Id</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>指定的字段值</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			// Reads any single column chosen by the caller for the row with the given primary key;
			// targetField goes to the manager as given.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
			string value;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// The condition is fixed to FieldId = id; only the returned column
							// varies with targetField.
							value = dalticketkindShopStock.GetProperty(new KeyValuePair<string, object>(ticketkindShopStockEntity.FieldId, id), targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 获取属性值
		/// 通过查询键值对的值获取业务实体中指定的字段值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">查询键值对的值</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>指定的字段值</returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			// A general single-pair lookup: any column can form the condition and any column can
			// be read. A null parameter.Value makes ToString throw NullReferenceException in the
			// log line, before any database work starts.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			string value;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// The pair is passed to the manager unchanged.
							value = dalticketkindShopStock.GetProperty(parameter, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 获取属性值
		/// 通过组合查询条件获取业务实体中指定的字段值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">组合查询条件</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>指定的字段值</returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			// Reads one column under a combined condition built from all pairs in parameters; the
			// manager decides how the pairs are joined and which row supplies the value.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			string value;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// The list reaches the manager as given, in the same form used for the
							// log text above.
							value = dalticketkindShopStock.GetProperty(parameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 根据ID设置属性值
		/// 根据id设置列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">主键Id</param>
		/// <param name="parameters">参数列表(Key, Value)</param>
		/// <returns>值</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			// Updates the columns named in parameters for one primary key. Unlike the read
			// methods, the operation log entry is written only after the update succeeds, and it
			// includes the change text from GetUpdateLog.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
			int value = 0;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// GetUpdateLog runs before SetProperty, so any values it reads from
							// the table are the ones from before the change.
							string log = dalticketkindShopStock.GetUpdateLog(id, parameters);
							// No transaction is opened here; the manager's update stands on its
							// own, and value holds the count it returns.
							value = dalticketkindShopStock.SetProperty(id, parameters);
							// The log entry is written through the user-center helper after the
							// business update has returned.
							BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 根据查询条件设置属性值
		/// 根据条件设置列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameter">查询条件</param>
		/// <param name="parameters">参数列表(Key, Value)</param>
		/// <returns>值</returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			// Resolves one Id from whereParameter, then updates only that Id. For example, if the
			// pair (Code, "A1") matches two rows, only the single Id returned by GetProperty is
			// changed.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int value = 0;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// GetProperty returns one string, so at most one row is targeted per
							// call; the Id found is also used in the log text.
							string id = dalticketkindShopStock.GetProperty(whereParameter, ticketkindShopStockEntity.FieldId);
							// Built before the update runs, so it reflects the row before the
							// change, as in SetProperty01.
							string log = dalticketkindShopStock.GetUpdateLog(id, parameters);
							value = dalticketkindShopStock.SetProperty(id, parameters);
							BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 根据组合查询条件设置属性值
		/// 根据组合条件设置列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">组合查询条件组</param>
		/// <param name="parameters">参数列表(Key, Value)</param>
		/// <returns>值</returns>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			// Updates every row matching whereParameters, one Id at a time; value is the sum of
			// the per-Id counts, so three matched Ids that each update one row give 3.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int value = 0;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// Every matching Id is collected before any update runs, so updates in
							// the loop cannot change which rows were selected.
							string[] ids = dalticketkindShopStock.GetProperties(whereParameters, ticketkindShopStockEntity.FieldId);
							// No transaction wraps this loop; an exception midway leaves the
							// earlier Ids updated and their log entries already written.
							foreach (string id in ids)
							{
								string log = dalticketkindShopStock.GetUpdateLog(id, parameters);
								value += dalticketkindShopStock.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
							}
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 根据组合查询条件设置属性值
		/// 根据组合条件设置列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">查询属性名</param>
		/// <param name="values">查询属性值组</param>
		/// <param name="parameter">参数列表(Key, Value)</param>
		/// <returns>值</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			// Same per-Id loop as SetProperty03, but the rows are chosen by name IN values, a
			// single pair is applied, and the whole loop runs inside one business-db transaction.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
			int value = 0;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							//事务开始
							db.BeginTransaction();
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// Ids are fetched inside the transaction, before the first update.
							string[] ids = dalticketkindShopStock.GetProperties(name, values, ticketkindShopStockEntity.FieldId);
							foreach (string id in ids)
							{
								string log = dalticketkindShopStock.GetUpdateLog(id, parameter);
								// The single pair is applied to each Id in turn, and the counts
								// are summed into value.
								value += dalticketkindShopStock.SetProperty(id, parameter);
								BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
							}
							//事务提交
							db.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Rollback undoes the business updates, but the log entries already
							// written through the separate user-center connection stay in place.
							db.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 根据组合查询条件设置属性值
		/// 根据组合条件设置列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">查询属性名</param>
		/// <param name="values">查询属性值组</param>
		/// <param name="parameters">参数列表(Key, Value)</param>
		/// <returns>值</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			// Like SetProperty04 but applies a list of pairs, and it skips the Id lookup when the
			// condition column is the primary key itself.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int value = 0;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							//事务开始
							db.BeginTransaction();
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// Set on one of the two branches below before the loop uses it.
							string[] ids = null;
							// The name check is case-insensitive through ToLower: name "ID" with
							// values {3, "7"} skips the database lookup and gives ids {"3", "7"}.
							// Any other name goes through GetProperties, and a null value becomes
							// a null id.
							if (name.ToLower() != "id") ids = dalticketkindShopStock.GetProperties(name, values, ticketkindShopStockEntity.FieldId);
							else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

							foreach (string id in ids)
							{
								// The change text is built before each update, so it reflects that
								// row's state before the change.
								string log = dalticketkindShopStock.GetUpdateLog(id, parameters);
								// Counts from each Id are added together, so value is the total
								// reported by the manager across all Ids.
								value += dalticketkindShopStock.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
							}
							//事务提交
							db.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Rolls back every update made in this call; the per-Id log entries
							// written through the user-center connection remain.
							db.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 以数组形式按主键批量更新记录，（用于更新后批量生成）
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">源键值数组</param>
		/// <param name="updateField">更新的键名</param>
		/// <param name="updateValues">更新的键值数组</param>
		/// <returns>更新记录数</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			// Pairs the arrays by position: ids {"a", "b"} with updateValues {"x", "y"} sets
			// updateField to "x" on row a and to "y" on row b, all inside one transaction.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列"
				+ updateField + "的值 " + string.Join(",", updateValues) + "）");
			int value = 0;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					// A start marker is logged before any validation, so even rejected calls leave
					// an entry.
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							//事务开始
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// The length check runs before BeginTransaction. For example, three
							// ids with two values throw here before any row is touched; the
							// exception is logged here and again by each enclosing catch.
							if (ids.Length != updateValues.Length)
							{
								Exception ex = new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
								throw ex;
							}
							db.BeginTransaction();
							// Position counter that keeps updateValues aligned with the ids being
							// looped over.
							int index = 0;
							foreach (string id in ids)
							{
								// The change text for each row is built from the same single pair
								// that the next line writes.
								string log = dalticketkindShopStock.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
								// The per-row counts are summed, so value is the total rows the
								// manager reports as changed.
								value += dalticketkindShopStock.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
								BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
								// Advanced only after a successful update, so the index always
								// matches the current id.
								index++;
							}
							//事务提交
							db.CommitTransaction();
						}
						catch (Exception ex)
						{
							db.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 以数组形式按编码批量更新记录，（用于更新后批量生成）
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">源编号键值数组</param>
		/// <param name="updateField">更新的编号键名</param>
		/// <param name="updateValues">更新的编号键值数组</param>
		/// <returns>更新记录数</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			// Pairs codes with updateValues by position and updates by code condition rather than
			// by Id. updateValues must have at least as many entries as codes: extra values are
			// ignored, and too few raise IndexOutOfRangeException inside the transaction, which
			// rolls everything back.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列"
				+ updateField + "的值 " + string.Join(",", updateValues) + "）");
			int value = 0;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							//事务开始
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// The transaction starts before the first update, so all per-code
							// updates commit or roll back together.
							db.BeginTransaction();
							int index = 0;
							foreach (string codeTmp in codes)
							{
								// Each call updates the rows whose FieldCode equals codeTmp, using
								// the pair overload of SetProperty; the manager's count for that
								// code is added to value.
								value += dalticketkindShopStock.SetProperty(new KeyValuePair<string, object>(ticketkindShopStockEntity.FieldCode, codeTmp), new KeyValuePair<string, object>(updateField, updateValues[index]));
								// No GetUpdateLog is built here, so the entry records only the
								// code, the column and the new value.
								BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + codeTmp + ")，字段（" + updateField + "）：" + updateValues[index]);
								index++;
							}
							//事务提交
							db.CommitTransaction();
						}
						catch (Exception ex)
						{
							db.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}
		#endregion

		#region 取值组 GetProperties
		/// <summary>
		/// 获取属性值组
		/// 按查询键值对的值获取业务实体中指定的字段值号数组
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">查询键</param>
		/// <param name="values">查询键值对的值号数组</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>指定的字段值号数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			// Returns the targetField values of every row whose fieldName is in values. A null
			// values array makes string.Join throw in the log line before any connection opens.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

			// Assigned only inside the inner try; every other path throws, so the compiler accepts
			// the declaration without an initial value.
			string[] getProperties;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// The array comes straight from the manager; its order and any
							// duplicates are whatever the manager returns.
							getProperties = dalticketkindShopStock.GetProperties(fieldName, values, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return getProperties;
		}

		/// <summary>
		/// 获取属性值组
		/// 按查询条件获取业务实体中指定的字段值号数组
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">查询条件组</param>
		/// <param name="targetField">目标字段值</param>
		/// <returns>指定的字段值号数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			// Same as the other GetProperties, but the rows are chosen by the combined pairs in
			// whereParameters instead of one column IN a list.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

			string[] getProperties;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// The manager applies whereParameters and returns the targetField
							// value of each matching row.
							getProperties = dalticketkindShopStock.GetProperties(whereParameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return getProperties;
		}

		#endregion
		
		#region 新增、更新和删除 AddEntity、UpdateEntity、DeleteEntity
		/// <summary>
		/// 新增实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">更新实体</param>
		/// <remarks>如果为自增主键则entity主键将会被附回自增值</remarks>
		/// <returns>主键Id</returns>
		public string Add(BaseUserInfo userInfo,ticketkindShopStockEntity entity ,out string statusCode,out string statusMessage)
		{
			// Inserts one entity and returns the key string produced by the manager's AddEntity.
			// statusCode and statusMessage are filled only on success, and the out rule is met on
			// failure because the method throws.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
			string value = string.Empty;
			// statusCode is cleared up front; statusMessage has no default because it is assigned
			// on the only path that returns.
			statusCode = string.Empty;

			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// value holds the Id string that AddEntity returns, and the same value
							// goes into the log entry below.
							value = dalticketkindShopStock.AddEntity(entity);
							// The enum member name is turned into a string, and the manager maps
							// that string to a readable message.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = dalticketkindShopStock.GetStateMessage(statusCode);
							// Logged only after the insert has returned, so failed inserts leave
							// no entry here, only the exception records.
							BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + value + ")");
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}
		/// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">更新实体</param>
		/// <returns>影响的记录数</returns>
		public int Update(BaseUserInfo userInfo,ticketkindShopStockEntity entity ,out string statusCode,out string statusMessage)
		{
			// Updates one entity and returns the manager's count of affected rows. A change
			// description is built first and written to the operation log once the update has
			// returned.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
			int value = 0;
			statusCode = string.Empty;
			// Holds the change text; it is filled before UpdateEntity so that it describes the
			// entity's values before the write.
			string log = string.Empty;

			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db,userInfo);

							// Must come before UpdateEntity: any values it reads from the table
							// after the update would already be the new ones.
							log = dalticketkindShopStock.GetUpdateLog(entity);

							value = dalticketkindShopStock.UpdateEntity(entity);

							// The status is set only after UpdateEntity returns without throwing,
							// whatever row count it reported.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = dalticketkindShopStock.GetStateMessage(statusCode);

							// entity.Id identifies the row in the log text together with the
							// change description built above.
							BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}
		#endregion

		#region 删除 SetDeleted
		/// <summary>
		/// 删除指定Id的实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">实体主键</param>
		/// <returns>影响的记录数</returns>
		public int SetDeleted(BaseUserInfo userInfo,string id)
		{
			// Forwards one primary key to the manager's SetDeleted and returns its count. The
			// operation log is written before the call, so an attempt is recorded even if it then
			// fails.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
			int value = 0;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					// Written before the business call, unlike Add and Update, which log
					// afterwards.
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// How the row is marked is left to the manager's SetDeleted; this
							// method passes only the Id along.
							value =dalticketkindShopStock.SetDeleted(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 删除指定Id的实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">条件</param>
		/// <returns>影响的记录数</returns>
		public int SetDeleted(BaseUserInfo userInfo,KeyValuePair<string, object> parameter)
		{
			// Marks rows matching one key/value pair. A null parameter.Value throws
			// NullReferenceException in the log line before either database is opened.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			int value = 0;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					// The same condition text is written to the operation log before the business
					// call runs.
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// The pair goes to the manager unchanged, so any column can serve as
							// the condition.
							value =dalticketkindShopStock.SetDeleted(parameter);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 按组合条件删除记录
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">组合条件</param>
		/// <returns>影响的记录数</returns>
		public int SetDeleted(BaseUserInfo userInfo,List<KeyValuePair<string, object>> parameters)
		{
			// Marks rows matching all the pairs in parameters; the condition is logged before the
			// business call, as in the other SetDeleted overloads.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
			int value = 0;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// The manager's count for the combined condition is returned as is.
							value =dalticketkindShopStock.SetDeleted(parameters);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 根据编码删除记录
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">实体编码</param>
		/// <returns>影响的记录数</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo,string code)
		{
			// Marks rows whose FieldCode equals code. Unlike the other SetDeleted overloads, it
			// logs only after the manager call succeeds.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
			int value = 0;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// The key pair is built from FieldCode, so every row with this code
							// falls under the manager's SetDeleted.
							value =dalticketkindShopStock.SetDeleted(new KeyValuePair<string, object>(ticketkindShopStockEntity.FieldCode, code));
							// Logged after the business call, so failed attempts appear only in
							// the exception records.
							BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}
		#endregion

		#region 批量新增和更新 BatchAddEntity、BatchUpdateEntity
		/// <summary>
		/// 批量新增实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体数组</param>
		/// <remarks>如果有自增字段各个实体中的主键将会被附回自增值，但是如果发生错误则自增ID将不被附回</remarks>
		/// <returns>主键Id</returns>
		public string BatchAdd(BaseUserInfo userInfo,ticketkindShopStockEntity[] entities ,out string statusCode,out string statusMessage)
		{
			// Inserts every entity inside one transaction. The returned string is the Id from the
			// last AddEntity call only; an empty array gives string.Empty while still reporting
			// OKAdd.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
			string value = string.Empty;
			// Cleared up front; statusMessage is assigned only on the success path below, and
			// every other path throws.
			statusCode = string.Empty;

			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);

							//事务开始
							db.BeginTransaction();
							// The manager is created after BeginTransaction on the same helper, so
							// its inserts take part in that transaction.
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							foreach (var entity in entities)
							{
								// Overwritten on each pass, so after the loop only the last
								// entity's Id remains in value.
								value = dalticketkindShopStock.AddEntity(entity);

								// One log entry per inserted entity, each written through the
								// user-center connection and kept even if the batch later rolls
								// back.
								BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + value + "）");
							}
							// Status fields are set before the commit; if the commit throws, the
							// exception propagates and the caller never sees them.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = dalticketkindShopStock.GetStateMessage(statusCode);

							//事务提交
							db.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Undoes every insert in this batch on the business connection;
							// entries in the user-center log are not affected.
							db.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 批量更新实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体数组</param>
		/// <returns>影响的记录数</returns>
		public int BatchUpdate(BaseUserInfo userInfo,ticketkindShopStockEntity[] entities ,out string statusCode,out string statusMessage)
		{
			// Updates every entity inside one transaction and returns the sum of the manager's
			// per-entity counts; an empty array returns 0 with OKUpdate.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
			int value = 0;
			statusCode = string.Empty;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);

							//事务开始
							db.BeginTransaction();
							// Built after BeginTransaction on the same helper, so every
							// UpdateEntity call runs inside the transaction.
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db,userInfo);
							foreach (var entity in entities)
							{

								// Computed before each UpdateEntity so that the text reflects the
								// entity's state before that update.
								string log = dalticketkindShopStock.GetUpdateLog(entity);
								// Counts are summed: three entities that each update one row give
								// 3.
								value += dalticketkindShopStock.UpdateEntity(entity);
								// Each log entry pairs entity.Id with its change text; entries
								// remain even if the batch rolls back.
								BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
							}

							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = dalticketkindShopStock.GetStateMessage(statusCode);

							//事务提交
							db.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Rolls back every update in the batch; value is discarded because the
							// exception propagates.
							db.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}
		#endregion

		#region 批量删除 BatchDelete
		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">实体数组</param>
		/// <returns>影响的记录数</returns>
		public int BatchSetDelete(BaseUserInfo userInfo,string[] ids)
		{
			// Passes the whole ids array to the manager in one SetDeleted call inside a
			// transaction. A null ids array makes string.Join throw in the log line before any
			// connection opens.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
			int value = 0;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);
					// The full Id list is logged before the business work, so attempted batches
					// are recorded even when they fail.
					BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							//事务开始
						    db.BeginTransaction();
						    // A single manager call handles every Id; its return value is the
						    // count reported for the whole array.
						    value=dalticketkindShopStock.SetDeleted(ids);
							//事务提交
							db.CommitTransaction();
						}
						catch (Exception ex)
						{
						    db.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		/// <summary>
		/// 根据编码批量删除
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">编码数组</param>
		/// <returns>影响记录数</returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo,string[] codes)
		{
			// Resolves codes to Ids first, then marks those Ids in one transactional SetDeleted
			// call and logs the resolved Ids after the commit.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
			int value = 0;
			// Kept outside the try so the Ids found by the lookup can be written to the log after
			// the commit.
			string[] ids = null;
			using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDb.Open(UserCenterDbConnection);

					using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							db.Open(BusinessDbConnection);
							ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// The lookup runs before BeginTransaction; a code that matches no row
							// adds no Id, so the log lists the Ids actually found rather than the
							// codes passed in.
							ids = dalticketkindShopStock.GetProperties(ticketkindShopStockEntity.FieldCode, codes, ticketkindShopStockEntity.FieldId);
							//事务开始
							db.BeginTransaction();
							// All resolved Ids are marked in one call inside the transaction.
							value=dalticketkindShopStock.SetDeleted(ids);
							//事务提交
							db.CommitTransaction();

							// Written only after the commit succeeds, so the log lists Ids whose
							// change was committed.
							BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
						}
						catch (Exception ex)
						{
						    db.RollbackTransaction();
							BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}
		#endregion
		/// <summary>
		/// Applies a list of updates and then a list of inserts in one business-db transaction, so
		/// all of them commit or roll back together. The returned string is always string.Empty;
		/// success is reported only through statusCode and statusMessage. Unlike the other methods,
		/// it records no debug timing, writes no operation log and sends no exceptions to
		/// BaseExceptionManager. Both lists must be non-null: calling Count on a null list throws
		/// inside the try and triggers the rollback.
		/// </summary>
		public string Add(BaseUserInfo userInfo, List<ticketkindShopStockEntity> 商品库存更新Lst, List<ticketkindShopStockEntity> 商品库存新增Lst, out string statusCode, out string statusMessage)
		{
			string value = string.Empty;
            // statusMessage is assigned only after the commit; on any failure the method throws
            // instead of returning.
            statusCode = string.Empty;            
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try{
							db.Open(BusinessDbConnection);						
							//事务开始
							db.BeginTransaction();
                            // Created after BeginTransaction on the same helper, so both loops
                            // below run inside the transaction.
                            ticketkindShopStockManager dalticketkindShopStock = new ticketkindShopStockManager(db, userInfo);
							// Updates run first and use the manager's Update, not UpdateEntity;
							// their return values are ignored, so no row count is collected.
							for(int i=0;i< 商品库存更新Lst.Count;i++){
								dalticketkindShopStock.Update(商品库存更新Lst[i]);
							}
                            // Inserts run only after every update has succeeded; AddEntity's
                            // returned Ids are not kept.
                            for (int i = 0; i < 商品库存新增Lst.Count; i++)
                            {
                                dalticketkindShopStock.AddEntity(商品库存新增Lst[i]);
                            }
							//事务提交
							db.CommitTransaction();
							// The status is set only after a successful commit, unlike BatchAdd,
							// which sets it before committing.
							statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dalticketkindShopStock.GetStateMessage(statusCode);
						}
						catch (Exception ex)
						{
							// Rolls back both the updates and the inserts; the exception is
							// rethrown without being logged.
							db.RollbackTransaction();
							throw ex;
						}
						finally
						{
							db.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// Only rethrows; no exception record is written, unlike the rest of the
					// service.
					throw ex;
				}
				finally
				{
					userCenterDb.Close();
				}
			}
            // Always string.Empty, since value is never reassigned in this method.
            return value;
		}
	}
}
