/*
 * Serves one business table to remote callers through a Windows Communication Foundation service,
 * with reads, lookups, updates, inserts and delete-flag changes. Each data method runs the same
 * sequence. It starts a debug timer and writes a text log line. It then opens a user-center
 * connection, which receives the audit and exception entries, and opens a separate business
 * connection inside a using block. The business connection goes to a new
 * tFaPiaoUseRecordDetailManager, or to DbLogic for paging, which does the real query or change.
 * Both connections are closed in finally blocks, and multi-row writers that begin a transaction do
 * so only on the business connection, so audit entries survive a rollback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using DotNet.Utilities;
using DotNet.Business.OneCard;
using DotNet.Business.OneCard;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 发票使用详细记录服务类。
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class tFaPiaoUseRecordDetailService : MarshalByRefObject, ItFaPiaoUseRecordDetailService, ItFaPiaoUseRecordDetailServiceAuto
	{
        /// <summary>
        /// Identifies this service in every audit entry and text log line that the methods below
        /// write, next to the per-method label such as "获取数据表01".
        /// </summary>
        private string serviceName = "tFaPiaoUseRecordDetail";
        /// <summary>
        /// Connection string for the user-center database, captured once when the service object is
        /// created. The methods use it only for audit and exception logging, never for reading or
        /// writing the detail table.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database that holds the detail table. Every manager
        /// call, and the paging query, runs over a connection opened with this string.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Does nothing; both connection strings are already copied by the field initializers
        /// above, so reassigning them in BaseSystemInfo later does not affect an instance that
        /// already exists.
        /// </summary>
        public tFaPiaoUseRecordDetailService()
		{
		}

		#region 获取数据表

		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">精确查询字段名</param>
		/// <param name="values">查询字段精确值</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The text log is written before any connection is opened, so a null values array
			// makes string.Join throw here and nothing reaches either database. The values are
			// joined only for display, e.g. fieldName "Id" with values {"1","2"} logs "Id in
			// (1,2)".
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

			// A successful call replaces this placeholder with the manager's table, and a failed
			// call throws instead of returning it.
			DataTable dataTable = new DataTable(tFaPiaoUseRecordDetailEntity.TableName);
			// The logging connection is opened first and kept open around the business work,
			// because both the audit entry and any exception entry in the handlers below are
			// written through it.
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				// If this open fails, control goes straight to the outer catch and the business
				// connection is never created.
				dbHelper.Open(UserCenterDbConnection);
				// 日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
				// The business helper is closed in the inner finally and also disposed when this
				// using block ends, so the connection is released even if the manager throws.
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						// A manager is created per call and bound to this call's business
						// connection and user, so the service object keeps nothing from one
						// request to the next.
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// The manager receives fieldName and values as the exact-match condition.
						// Because this overload takes no sort argument, the rows are always
						// ordered by the entity's sort-code column.
						dataTable = tFaPiaoUseRecordDetailManager.GetDataTable(fieldName, values, tFaPiaoUseRecordDetailEntity.FieldSortCode);
						// The returned table is renamed to the entity's table name, so callers get
						// the same name whatever the manager set. DataTable serialization also
						// refuses a table whose name is empty.
						dataTable.TableName = tFaPiaoUseRecordDetailEntity.TableName;
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						// The failure is recorded through the user-center connection, which is
						// still open here, and then passed on to the outer handler.
						throw ex;
					}
					finally
					{
						// Running Close in finally releases the business connection on both the
						// success and the failure path before control leaves the using block.
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				// Besides rethrown business failures, this handler also sees failures from opening
				// the user-center connection or writing the audit entry, and sends them on to the
				// service caller.
				throw ex;
			}
			finally
			{
				// The user-center connection is closed last, after the inner blocks, because
				// exception logging may use it until they finish.
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// EndDebug above runs only when no exception escaped, so a failed call never records
			// its end time. On success the table holds the manager's rows under the entity table
			// name.
			return dataTable;
		}

		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="selectField">返回字段</param>
		/// <param name="whereSql">查询条件</param>
		/// <param name="sort">排序</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)		
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Null selectField, whereSql or sort concatenate as empty text, so a call that passes
			// only userInfo logs empty field, condition and sort sections.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

			// A null or empty sort falls back to the entity's sort-code column. For example, sort
			// "" becomes tFaPiaoUseRecordDetailEntity.FieldSortCode, while "Id DESC" is passed
			// through unchanged.
			if (String.IsNullOrEmpty(sort))
			{
				sort = tFaPiaoUseRecordDetailEntity.FieldSortCode;
			}
			DataTable dataTable = new DataTable(tFaPiaoUseRecordDetailEntity.TableName);
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// The manager builds the query from selectField and whereSql exactly as
						// given, plus the sort chosen above. This method neither checks nor
						// changes either string.
						dataTable = tFaPiaoUseRecordDetailManager.GetDataTable(selectField, whereSql, sort);
						// Renaming here gives this overload the same table name as the other
						// GetDataTable overloads.
						dataTable.TableName = tFaPiaoUseRecordDetailEntity.TableName;
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The debug end mark is only reached on this success path, as in the other methods of
			// this class.
			return dataTable;
		}

		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">参数列表</param>
		/// <param name="selectField">返回字段</param>
		/// <param name="sort">排序</param>
		/// <returns>数据表</returns>
		[Obsolete("请使用GetDataTable(BaseUserInfo userInfo, string selectField, string whereSql, string sort)。")]
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters, string selectField = null, string sort = null)			
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// ConvertUtil.ParametersToString renders the key/value list for the text log only; the
			// list itself reaches the manager untouched.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
	
			if (string.IsNullOrEmpty(sort))
			{
				// The same fallback as in the whereSql overload applies, so both overloads order
				// rows identically when no sort is given.
				sort = tFaPiaoUseRecordDetailEntity.FieldSortCode;
			}
			DataTable dataTable = new DataTable(tFaPiaoUseRecordDetailEntity.TableName);
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// The conditions go to the manager as key/value pairs instead of a SQL
						// fragment, and selectField comes first here, unlike in this method's own
						// parameter order.
						dataTable = tFaPiaoUseRecordDetailManager.GetDataTable(selectField, parameters, sort);
						dataTable.TableName = tFaPiaoUseRecordDetailEntity.TableName;
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// On success the table is renamed exactly as in the other GetDataTable overloads
			// before it is returned.
			return dataTable;
		}


		/// <summary>
		/// 获取分页数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="recordCount">返回总记录数</param>
		/// <param name="sort">排序</param>
		/// <param name="pageIndex">页码</param>
		/// <param name="pageSize">页大小</param>
		/// <param name="selectField">返回字段</param>
		/// <param name="whereSql">查询条件</param>
		/// <param name="group">分组统计字段及聚合函数，例如：CustomerId</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)		
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Unlike GetDataTable, this method applies no default sort, so a null or empty sort
			// reaches DbLogic as it is.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

			DataTable dataTable = new DataTable(tFaPiaoUseRecordDetailEntity.TableName);
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						// Paging goes to DbLogic instead of the manager, passing the table name
						// and the Id column along with the paging inputs. This call is the only
						// assignment of recordCount, so every normal return passes through it, and
						// a failure throws before the out value can be used.
						dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tFaPiaoUseRecordDetailEntity.TableName, tFaPiaoUseRecordDetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
						// The paged table gets the same fixed name as the non-paged results.
						dataTable.TableName = tFaPiaoUseRecordDetailEntity.TableName;
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// On success the caller has the requested page in dataTable and the total match count
			// in recordCount.
			return dataTable;
		}

		/// <summary>
		/// 取实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">编号</param>
		/// <returns>实体</returns>
		public tFaPiaoUseRecordDetailEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The id is written to the text log as given, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);

			tFaPiaoUseRecordDetailEntity entity = null;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// The manager reads the row for this id over the business connection.
						// Whatever it returns, null included, is passed back unchanged.
						entity = tFaPiaoUseRecordDetailManager.GetEntity(id);
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			// The entity is null here only if the manager returned null, because a failed lookup
			// throws instead of reaching this line.
			return entity;
		}

		/// <summary>
		/// 按编号取实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>实体</returns>
		public tFaPiaoUseRecordDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)	
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The log line names the method directly instead of a numbered label, which makes this
			// lookup easy to find in the text log.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);


			tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity = null;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// The lookup uses the code column instead of the Id, and the result is
						// passed back as the manager returns it.
						tFaPiaoUseRecordDetailEntity = tFaPiaoUseRecordDetailManager.GetEntityByCode(code);
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return tFaPiaoUseRecordDetailEntity;
		}

		/// <summary>
		/// 按编号取Id
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>Id</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)	
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

			// Starts as string.Empty and is replaced by the manager's result. It stays empty only
			// if the manager itself returns an empty string.
			string id = string.Empty;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// GetProperty takes one key/value condition and one target column. For
						// example, the condition (code column, "A01") with the Id column as target
						// yields that row's Id.
						id = tFaPiaoUseRecordDetailManager.GetProperty(new KeyValuePair<string, object>(tFaPiaoUseRecordDetailEntity.FieldCode, code), tFaPiaoUseRecordDetailEntity.FieldId);
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return id;
		}

		/// <summary>
		/// 按编号取名称
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>名称</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)	
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

			// The same pattern as GetIdByCode, but the name column is read instead of the Id.
			string name = string.Empty;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// The condition is again on the code column, and only the single value
						// that GetProperty returns comes back.
						name = tFaPiaoUseRecordDetailManager.GetProperty(new KeyValuePair<string, object>(tFaPiaoUseRecordDetailEntity.FieldCode, code), tFaPiaoUseRecordDetailEntity.FieldName);
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return name;
		}

		/// <summary>
		/// 按编号取名称
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="Id">编号</param>
		/// <returns>名称</returns>
		public string GetNameById(BaseUserInfo userInfo, String Id)
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

			string name = string.Empty;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// Here the condition is on the Id column, which makes this the name-by-id
						// counterpart of GetNameByCode through the same single-column lookup.
						name = tFaPiaoUseRecordDetailManager.GetProperty(new KeyValuePair<string, object>(tFaPiaoUseRecordDetailEntity.FieldId, Id), tFaPiaoUseRecordDetailEntity.FieldName);
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return name;
		}
         
		/// <summary>
		/// 按Id取数据列
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">编号</param>
		/// <param name="targetField">数据列</param>
		/// <returns>数据列值</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)				
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

			string result = string.Empty;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// The id is wrapped into a condition on the Id column, so targetField can
						// name any column to read from that row. targetField is not checked here.
						result = tFaPiaoUseRecordDetailManager.GetProperty(new KeyValuePair<string, object>(tFaPiaoUseRecordDetailEntity.FieldId, id), targetField);
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
        }

		/// <summary>
		/// 获取数据列
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">参数</param>
		/// <param name="targetField">数据列</param>
		/// <returns>数据列值</returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)	
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// ToString is called on parameter.Value before any connection opens, so a null Value
			// throws NullReferenceException here, and the call ends without opening a connection
			// or recording an end mark.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);


			string result = string.Empty;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// The single condition is forwarded untouched; GetProperty01 builds the
						// same kind of condition from an id instead.
						result = tFaPiaoUseRecordDetailManager.GetProperty(parameter, targetField);
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
		}

		/// <summary>
		/// 获取数据列
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">参数列表</param>
		/// <param name="targetField">数据列</param>
		/// <returns>数据列值</returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)	
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Only the text log sees the rendered condition list; the manager gets the original
			// list object.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

			string result = string.Empty;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// The manager combines the listed conditions and returns one value from
						// the target column.
						result = tFaPiaoUseRecordDetailManager.GetProperty(parameters, targetField);
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;

		}


		/// <summary>
		/// 按Id设置数据列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">编号</param>
		/// <param name="parameters">参数列表(键，值）</param>
		/// <returns>受影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)		
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));


			int result = 0;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				// The audit connection is opened here, but unlike the read methods nothing is
				// written to it until the update has run.
				dbHelper.Open(UserCenterDbConnection);
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
                        businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
                        // 日志
                        string updateLog = tFaPiaoUseRecordDetailManager.GetUpdateLog(id, parameters);						

						// The update log is built first, so anything GetUpdateLog reads from the
						// row reflects the values before this update. Swapping the two calls would
						// describe the row after the change.
						result = tFaPiaoUseRecordDetailManager.SetProperty(id, parameters);

						// The audit entry is written only after the update succeeds. A failed
						// update therefore leaves an exception entry but no audit entry.
						BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
		}

		/// <summary>
		/// 设置数据列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameter">条件参数</param>
		/// <param name="parameters">参数列表</param>
		/// <returns>受影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)	
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");



			int result = 0;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// The where condition is first reduced to a single Id through GetProperty,
						// so only that one row is updated even if the condition matches several.
						// For example, a status condition matching rows 7 and 9 changes only the
						// Id that GetProperty returns.
						string id = tFaPiaoUseRecordDetailManager.GetProperty(whereParameter, tFaPiaoUseRecordDetailEntity.FieldId);
						// 日志
						string updateLog = tFaPiaoUseRecordDetailManager.GetUpdateLog(id, parameters);						

						// The update log, the update and the audit entry all use the resolved id,
						// so they describe the same row.
						result = tFaPiaoUseRecordDetailManager.SetProperty(id, parameters);

						BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
		}

		/// <summary>
		/// 设置数据列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">条件参数列表</param>
		/// <param name="parameters">参数列表</param>
		/// <returns>受影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)	
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");


			int result = 0;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
                        // This overload opens no transaction, so each SetProperty call in the loop
                        // takes effect as it runs, and an exception midway leaves the earlier rows
                        // updated.
                        businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// All matching rows are collected by Id before any update, so the
						// conditions are evaluated once, and rows changed earlier in the loop are
						// not matched again.
						string[] idList = tFaPiaoUseRecordDetailManager.GetProperties(whereParameters, tFaPiaoUseRecordDetailEntity.FieldId);
						foreach (string id in idList)
						{
							// 日志
							string updateLog = tFaPiaoUseRecordDetailManager.GetUpdateLog(id, parameters);

							// result adds up the per-Id counts. For example, three matching Ids
							// that each update one row return 3, and an empty Id list returns 0.
							result += tFaPiaoUseRecordDetailManager.SetProperty(id, parameters);
                            // Each Id gets its own audit entry right after its own update, on the
                            // user-center connection.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
						}
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
		}

		/// <summary>
		/// 设置数据列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">列名</param>
		/// <param name="values">列值</param>
		/// <param name="parameter">参数</param>
		/// <returns>受影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)	
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The column name and values are logged as the lookup condition and the single pair as
			// the update, before any database work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

			int result = 0;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
                        businessDbHelper.Open(BusinessDbConnection);
                        // The transaction starts before the manager is created and before the Id
                        // lookup, so the lookup, every update and the commit all run on the same
                        // transactional business connection.
                        businessDbHelper.BeginTransaction();
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// GetProperties turns the column name and its values into the Ids of
						// matching rows. The single key/value pair is then applied to each of
						// those Ids.
						string[] idList = tFaPiaoUseRecordDetailManager.GetProperties(name, values, tFaPiaoUseRecordDetailEntity.FieldId);
						foreach (string id in idList)
						{
							// 日志
							string updateLog = tFaPiaoUseRecordDetailManager.GetUpdateLog(id, parameter);
							// Each SetProperty call returns its affected count, which is summed
							// into result, e.g. 1 + 1 + 1 = 3 for three single-row Ids.
							result += tFaPiaoUseRecordDetailManager.SetProperty(id, parameter);
                            // Audit entries go through the separate user-center connection, so
                            // they are not undone if the business transaction is rolled back
                            // later.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
						}
						// The commit runs only after every Id has been updated; an exception from
						// any one of them skips it.
						businessDbHelper.CommitTransaction();
					}
					catch (Exception ex)
					{
                        // The rollback undoes every update made in this call before the failure is
                        // logged and rethrown.
                        businessDbHelper.RollbackTransaction();
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);
						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
		}

		/// <summary>
		/// 设置数据列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">列名</param>
		/// <param name="values">列值</param>
		/// <param name="parameters">参数列表</param>
		/// <returns>受影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)	
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The same log shape as SetProperty04, but with a list of update pairs instead of one.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int result = 0;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
                        businessDbHelper.Open(BusinessDbConnection);
                        // As in SetProperty04, the transaction covers both the Id lookup and every
                        // update below.
                        businessDbHelper.BeginTransaction();
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						string[] idList = null;
						// When name lower-cases to "id", the values are taken as Ids directly and
						// no lookup is done. Otherwise the Ids of rows whose name column holds one
						// of the values are fetched. A null name throws NullReferenceException
						// here, inside the transaction, and takes the rollback path below.
						if (name.ToLower() != "id")
						{
							idList = tFaPiaoUseRecordDetailManager.GetProperties(name, values, tFaPiaoUseRecordDetailEntity.FieldId);
						}
						else
						{
							// Each value is turned into its string form, and null values stay
							// null. For example, values {5, "8", null} become {"5", "8", null},
							// and every entry, null included, is passed to the update loop.
							idList = Array.ConvertAll(values, value => value == null ? null : value.ToString());
						}
						foreach (string id in idList)
						{
							// 日志
							string updateLog = tFaPiaoUseRecordDetailManager.GetUpdateLog(id, parameters);
							// Each Id receives the full list of update pairs, and the per-Id
							// counts add up in result.
							result += tFaPiaoUseRecordDetailManager.SetProperty(id, parameters);
							// 日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
						}
						// All the updates become durable together here, or none do if an exception
						// sends control to the rollback.
						businessDbHelper.CommitTransaction();
					}
					catch (Exception ex)
					{
                        businessDbHelper.RollbackTransaction();
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);
						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
		}

		/// <summary>
		/// 批量更新多条记录
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">编号列表</param>
		/// <param name="updateField">更新字段</param>
		/// <param name="updateValues">更新值</param>
		/// <returns>受影响行数</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)		
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Both arrays are joined for the log before the length check, so a null ids or
			// updateValues throws here, before any connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

			int result = 0;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
                        businessDbHelper.Open(BusinessDbConnection);

						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// ids and updateValues are paired by position, so their lengths must
						// match. For example, three ids with two values throw here before anything
						// is updated. The exception thrown here goes to the catch below like any
						// other failure.
						if (ids.Length != updateValues.Length)
						{
							Exception exception = new Exception("源键值数组与更新键值数组数量不符");
							// 异常日志
							BaseExceptionManager.LogException(dbHelper, userInfo, exception);
							throw exception;
						}

						// The transaction begins only after the length check has passed.
						businessDbHelper.BeginTransaction();

						// index walks updateValues in step with the foreach over ids, so ids[i]
						// gets updateValues[i]. For example, ids {"a","b"} with values {"x","y"}
						// set the field to "x" on a and to "y" on b.
						int index = 0;
						foreach (string id in ids)
						{
							// 日志
							string updateLog = tFaPiaoUseRecordDetailManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));

							// Each id gets a one-column update built from updateField and its
							// paired value, and result sums the per-row counts.
							result += tFaPiaoUseRecordDetailManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);

							index++;
						}
						// The commit covers every positional update of this call; any failure
						// before it rolls all of them back.
						businessDbHelper.CommitTransaction();
					}
					catch (Exception ex)
					{
                        businessDbHelper.RollbackTransaction();
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);
						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
		}

		/// <summary>
		/// 按编号批量更新
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">编号列表</param>
		/// <param name="updateField">更新字段</param>
		/// <param name="updateValues">更新值</param>
		/// <returns>受影响行数</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)	 
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Codes and values are joined for the text log only; the pairing by position happens
			// in the loop below.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

			int result = 0;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
                        businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
                        // This overload has no length check. codes[i] is paired with
                        // updateValues[i], extra values are ignored, and a shorter updateValues
                        // throws IndexOutOfRangeException once index passes its end, which the
                        // catch turns into a rollback of the rows already changed.
                        businessDbHelper.BeginTransaction();
						int index = 0;
						foreach (string code in codes)
						{
							// 日志
							string updateLog = "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index];

							// The condition is the code column equal to this code, and the change
							// is one pair of updateField and the value at the same position.
							result += tFaPiaoUseRecordDetailManager.SetProperty(new KeyValuePair<string, object>(tFaPiaoUseRecordDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), updateLog);

							index++;
						}
						// All code-keyed updates are committed together, after the last audit
						// entry has been written.
						businessDbHelper.CommitTransaction();
					}
					catch (Exception ex)
					{
                        businessDbHelper.RollbackTransaction();
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);
						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
		}

		#endregion

		#region GetProperties

		/// <summary>
		/// 获取数据列数组
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">条件列名</param>
		/// <param name="values">列值数组</param>
		/// <param name="targetField">数据列</param>
		/// <returns>数据列数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)		
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// A null values array fails in string.Join here, before any connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

			string[] result = null;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// result stays null only until this call assigns it; a failure throws
						// instead of returning null.
						result = tFaPiaoUseRecordDetailManager.GetProperties(fieldName, values, targetField);
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
		}

		/// <summary>
		/// 获取数据列数组
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">条件参数列表</param>
		/// <param name="targetField">数据列</param>
		/// <returns>数据列数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)	
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The condition list is rendered for the text log only; the manager receives the list
			// itself.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

			string[] result = null;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
				BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// The manager applies all conditions and returns the targetField value of
						// each matching row as a string array.
						result = tFaPiaoUseRecordDetailManager.GetProperties(whereParameters, targetField);
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
		}

		#endregion

		#region Add 新增实体

        /// <summary>
		/// 新增实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">状态编码</param>
		/// <param name="statusMessage">状态描述</param>
		/// <returns>编号</returns>
		public string Add(BaseUserInfo userInfo, tFaPiaoUseRecordDetailEntity entity, out string statusCode, out string statusMessage)
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The entity is not logged, only the method name, so the text log shows no field
			// values for inserts.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");

			string id = string.Empty;
			// statusCode is cleared first. statusMessage is assigned only after the insert
			// succeeds, and a failed insert throws, so callers never receive these out values from
			// a failed call.
			statusCode = string.Empty;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);

				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// AddEntity returns the id string that this method passes back and writes
						// into the audit entry.
						id = tFaPiaoUseRecordDetailManager.AddEntity(entity);

						// On this path the status code is always OKAdd; an insert failure surfaces
						// as an exception, not as a different status code.
						statusCode = StatusCode.OKAdd.ToString();
						statusMessage = tFaPiaoUseRecordDetailManager.GetStateMessage(statusCode);
						// The audit entry is written after the insert and carries its id, so a
						// failed insert leaves no audit entry.
						BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return id;
        }
		#endregion

        #region Update 更新实体

        /// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">状态编码</param>
		/// <param name="statusMessage">状态描述</param>
		/// <returns>受影响行数</returns>
		public int Update(BaseUserInfo userInfo, tFaPiaoUseRecordDetailEntity entity, out string statusCode, out string statusMessage)
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// As in Add, the entity's values are not logged, only the method name.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");

			int result = 0;
			statusCode = string.Empty;
			string log = string.Empty;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);

				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);

						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// The update log is built before UpdateEntity, so any values it reads from
						// the stored row are the ones being replaced.
						log = tFaPiaoUseRecordDetailManager.GetUpdateLog(entity);

						// result is the manager's affected-row count for this entity.
						result = tFaPiaoUseRecordDetailManager.UpdateEntity(entity);
						statusCode = StatusCode.OKUpdate.ToString();
						statusMessage = tFaPiaoUseRecordDetailManager.GetStateMessage(statusCode);
						// The audit entry joins the entity's Id with the change log prepared
						// before the update.
						BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
		}
		#endregion

		#region SetDeleted1 设置删除标志

		/// <summary>
		/// 设置删除标志(根据编号)
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">编号</param>
		/// <returns>是否正确的布尔值</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");

			int result = 0;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				// In this overload the audit entry is written before the delete flag is set, so it
				// is recorded even when the business update later fails.
				dbHelper.Open(UserCenterDbConnection);
				// 日志
                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);

						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// The manager sets the delete flag on the row with this id, with false as
						// the second argument, and its count is returned as the result.
						result = tFaPiaoUseRecordDetailManager.SetDeleted(id, false);

					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
		}

		/// <summary>
		/// 设置删除标志(根据条件参数)
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">条件参数</param>
		/// <returns>是否正确的布尔值</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// parameter.Value must be non-null, because ToString is called on it both here and
			// again in the audit text below.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

			int result = 0;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);

						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// The single condition is wrapped in a one-element array so the manager's
						// array-of-conditions overload can be reused. For example, ("Code","A01")
						// becomes [("Code","A01")].
						result = tFaPiaoUseRecordDetailManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });

					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
		}

		/// <summary>
		/// 设置删除标志(根据条件参数)
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">条件参数列表</param>
		/// <returns>是否正确的布尔值</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

			int result = 0;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);

						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// The list is passed with false as the second argument, like the single-id
						// call in SetDeleted01.
						result = tFaPiaoUseRecordDetailManager.SetDeleted(parameters, false);
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
		}

		/// <summary>
		/// 按编号设置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>是否正确的布尔值</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

			int result = 0;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				// Unlike the other SetDeleted overloads, the audit entry here is written only
				// after the flag is set, so a failed call leaves no audit entry.
				dbHelper.Open(UserCenterDbConnection);
				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);

						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// A condition on the code column is built and sent through the same array
						// overload as SetDeleted02.
						result = tFaPiaoUseRecordDetailManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tFaPiaoUseRecordDetailEntity.FieldCode, code) });

						// 日志
                        BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
					}
					catch (Exception ex)
					{
						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
		}
		#endregion
		#region 批量操作实体 BatchAdd/BatchDelete/BatchSetDelete

		/// <summary>
		/// 批量新增实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">tFaPiaoUseRecordDetailEntity数组</param>
		/// <param name="statusCode">状态编码</param>
		/// <param name="statusMessage">状态描述</param>
		/// <returns>编号</returns>
		public string BatchAdd(BaseUserInfo userInfo, tFaPiaoUseRecordDetailEntity[] entities, out string statusCode, out string statusMessage)
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");

			// result holds the id of the entity added most recently, so the method returns the
			// last entity's id. An empty array skips the loop and returns string.Empty while still
			// reporting OKAdd.
			string result = string.Empty;

			statusCode = string.Empty;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);

				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						// All inserts share one transaction on the business connection, so a
						// failure in any insert rolls back every earlier insert of this call.
						businessDbHelper.BeginTransaction();
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);

						foreach (tFaPiaoUseRecordDetailEntity entity in entities)
						{
							// Each insert is followed by its own audit entry on the user-center
							// connection, and these entries remain even if the batch is rolled
							// back.
							result = tFaPiaoUseRecordDetailManager.AddEntity(entity);
							// 日志
							BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
						}

						statusCode = StatusCode.OKAdd.ToString();
						statusMessage = tFaPiaoUseRecordDetailManager.GetStateMessage(statusCode);

						// The status values are set before the commit. If the commit itself
						// throws, the call still ends in the catch with an exception.
						businessDbHelper.CommitTransaction();
					}
					catch (Exception ex)
					{
						// Rolling back discards every insert of this batch before the failure is
						// logged and rethrown.
						businessDbHelper.RollbackTransaction();

						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
        }

		/// <summary>
		/// 批量更新实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">tFaPiaoUseRecordDetailEntity数组</param>
		/// <param name="statusCode">状态编码</param>
		/// <param name="statusMessage">状态描述</param>
		/// <returns>受影响行数</returns>
		public int BatchUpdate(BaseUserInfo userInfo, tFaPiaoUseRecordDetailEntity[] entities, out string statusCode, out string statusMessage)
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");

			int result = 0;
			statusCode = string.Empty;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);

				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);
						businessDbHelper.BeginTransaction();
						// One manager serves the whole batch, so every UpdateEntity call runs
						// inside the transaction begun just above.
						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						foreach (tFaPiaoUseRecordDetailEntity entity in entities)
						{
							// 日志
							string log = tFaPiaoUseRecordDetailManager.GetUpdateLog(entity);
							// Each entity's change log is built before its own update, and result
							// sums the counts. For example, updates returning 1, 1 and 0 give 2.
							result += tFaPiaoUseRecordDetailManager.UpdateEntity(entity);
							// One audit entry per entity is written right after its update; a
							// later rollback does not remove it.
							BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
						}
						statusCode = StatusCode.OKUpdate.ToString();
						statusMessage = tFaPiaoUseRecordDetailManager.GetStateMessage(statusCode);
						// The commit comes after every entity has been updated, so the batch is
						// applied as a whole or not at all.
						businessDbHelper.CommitTransaction();
					}
					catch (Exception ex)
					{
						// The rollback undoes all updates of this batch, including those whose
						// audit entries were already written.
						businessDbHelper.RollbackTransaction();

						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}

			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

		/// <summary>
		/// 批量设置删除标志
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">编号列表</param>
		/// <returns>受影响行数</returns>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			// 开始跟踪
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

			int result = 0;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
			try
			{
				dbHelper.Open(UserCenterDbConnection);
				// 日志
                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

				using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
				{
					try
					{
						businessDbHelper.Open(BusinessDbConnection);

						tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// The transaction starts after the manager is created but still covers the
						// single SetDeleted call below.
						businessDbHelper.BeginTransaction();
						// All ids go to the manager in one call, and result is that call's count,
						// not a sum built here.
						result = tFaPiaoUseRecordDetailManager.SetDeleted((string[])ids, false);
						businessDbHelper.CommitTransaction();
					}
					catch (Exception ex)
					{
						businessDbHelper.RollbackTransaction();

						// 异常日志
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);

						throw ex;
					}
					finally
					{
						businessDbHelper.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// 异常日志
				BaseExceptionManager.LogException(dbHelper, userInfo, ex);

				throw ex;
			}
			finally
			{
				dbHelper.Close();
			}
			// 结束跟踪
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
		}

        /// <summary>
        /// 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号列表</param>
        /// <returns>是否正确的布尔值</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // 开始跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));

            int result = 0;
			string[] idList = null;
			IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        businessDbHelper.Open(BusinessDbConnection);
                        tFaPiaoUseRecordDetailManager tFaPiaoUseRecordDetailManager = new tFaPiaoUseRecordDetailManager(businessDbHelper, userInfo);
						// Codes are resolved to Ids before the transaction begins, so this lookup
						// runs outside it; only the delete-flag change is inside.
						idList = tFaPiaoUseRecordDetailManager.GetProperties(tFaPiaoUseRecordDetailEntity.FieldCode, codes, tFaPiaoUseRecordDetailEntity.FieldId);
                        businessDbHelper.BeginTransaction();
                        // The resolved Ids get the delete flag in a single call, with false as the
                        // second argument as in BatchSetDelete.
                        result = tFaPiaoUseRecordDetailManager.SetDeleted((string[])idList, false);
                        // The audit entry written after the commit lists the resolved Ids, not the
                        // codes that were passed in.
                        businessDbHelper.CommitTransaction();
                        // 日志
                        BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", idList));
                    }
                    catch (Exception ex)
                    {
                        businessDbHelper.RollbackTransaction();

                        // 异常日志
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                        throw ex;
                    }
                    finally
                    {
                        businessDbHelper.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // 异常日志
                BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                throw ex;
            }
            finally
            {
                dbHelper.Close();
            }
            // 结束跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // result is the count reported by the single SetDeleted call for the resolved Ids.
            return result;

        }

        #endregion
    }
}
