/*
 * Exposes TimeCountPay records to remote callers as a WCF service: reads, property updates,
 * inserts, SetDeleted calls and a fee calculation. Each method starts a debug timer and writes a
 * text log. It then opens a user-center helper, used only for operation and exception logs, and a
 * nested business helper on which a TimeCountPayManager, or DbLogic for paging, does the work.
 * Both helpers close in finally blocks. The batch writers and SetProperty04/05 wrap their work in
 * one business transaction that is rolled back on failure. CountMoney prices a rental from a rule
 * and a start time.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Collections.Generic;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 租柜收费
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class TimeCountPayService : MarshalByRefObject, ITimeCountPayService, ITimeCountPayServiceAuto
	{
		/// <summary>
		/// Service label passed to every BaseLogManager.Add call and written into each LogUtil
		/// line, so operation records from this class are grouped under one name.
		/// </summary>
		private string serviceName = "TimeCountPay";
		/// <summary>
		/// Connection strings are copied from BaseSystemInfo once, when the instance is built.
		/// UserCenterDbConnection is opened by the helper that writes operation and exception logs;
		/// BusinessDbConnection is opened by the helper that reads and writes the records. A later
		/// change to BaseSystemInfo is not seen by an existing instance.
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

		#region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		/// <summary>
		/// 获取数据表01
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">列名</param>
		/// <param name="values">值组</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// StartDebug returns a start value that is handed back to EndDebug at the end, so the
			// pair brackets the whole call, including both connections.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// string.Join throws ArgumentNullException for a null values array, so such a call
			// fails here before any database is opened. Example: fieldName Code with values {A1,
			// A2} logs "Code in (A1,A2)".
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

			// Placeholder table. On success the manager's result replaces it; on failure the
			// exception is rethrown, so this empty instance is never returned.
			DataTable dataTable = new DataTable(TimeCountPayEntity.TableName);

			// The user-center helper wraps the business helper so that an exception on the
			// business side can still be logged through helper, whose connection is already open
			// by then.
			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							// The sort argument is fixed to FieldSortCode in this overload;
							// callers choose only the column and the set of values it must match,
							// not the order.
							dataTable = timeCountPayManager.GetDataTable(fieldName, values, TimeCountPayEntity.FieldSortCode);
							// The name is set again on the returned table because WCF cannot
							// serialize a DataTable whose TableName is empty.
							dataTable.TableName = TimeCountPayEntity.TableName;
						}
						catch (Exception ex)
						{
							// Exceptions are logged through the user-center helper rather than
							// businessHelper, so a failing business connection does not prevent
							// the record. The rethrown exception then reaches the outer catch,
							// which logs it again through the same helper before it leaves the
							// method.
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							// Close runs on success and failure alike; the using block then
							// disposes the helper.
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			// Reached only when no exception escaped, so a failed call never reports its end to
			// EndDebug.
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return dataTable;
		}
		#endregion

		#region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		/// <summary>
		/// 获取数据表02
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="selectField">字段</param>
		/// <param name="whereSql">查询条件</param>
		/// <param name="sort">排序</param>
		/// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Serves free-form queries: selectField, whereSql and sort are passed to the manager
            // as strings, and any of them may be left null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Null arguments concatenate as empty text, so the log line is still built for a call
            // that passes only userInfo.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // An empty or null sort falls back to FieldSortCode, so rows come back in sort-code
            // order unless the caller names another order. Example: sort "" becomes FieldSortCode
            // before the manager call.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TimeCountPayEntity.FieldSortCode;
            }

            DataTable dataTable = new DataTable(TimeCountPayEntity.TableName);

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							// whereSql is handed to the manager unchanged; this method adds no
							// filtering of its own, so the condition text alone decides which rows
							// are returned.
							dataTable = timeCountPayManager.GetDataTable(selectField, whereSql, sort);
							dataTable.TableName = TimeCountPayEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }
        #endregion

		#region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		/// <summary>
		/// 获取数据表03
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">参数</param>
		/// <param name="selectField">字段</param>
		/// <param name="sort">排序</param>
		/// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			// Same query as the text-condition overload, but the conditions arrive as key-value
			// pairs, which ConvertUtil.ParametersToString renders for the log line.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
			if (string.IsNullOrEmpty(sort))
			{
				sort = TimeCountPayEntity.FieldSortCode;
			}

			DataTable dataTable = new DataTable(TimeCountPayEntity.TableName);

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							// The manager receives selectField first and parameters second, the
							// reverse of this method's own parameter order.
							dataTable = timeCountPayManager.GetDataTable(selectField, parameters, sort);
							dataTable.TableName = TimeCountPayEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return dataTable;
		}
		#endregion		

		#region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		/// <summary>
        /// 取分页数据表01
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="recordCount">记录数</param>
		/// <param name="sort">排序</param>
		/// <param name="pageIndex">页码</param>
		/// <param name="pageSize">页大小</param>
		/// <param name="selectField">字段</param>
		/// <param name="whereSql">查询条件</param>
		/// <param name="group">分组</param>
		/// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows and passes the total count back through recordCount. The
            // paging is done by DbLogic rather than the manager, with the table and its Id column
            // named explicitly.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Only pageIndex is written to the text log; pageSize and group do not appear in it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dataTable = new DataTable(TimeCountPayEntity.TableName);

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							dataTable = DbLogic.GetDataTableByPage(businessHelper, out recordCount, TimeCountPayEntity.TableName, TimeCountPayEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							dataTable.TableName = TimeCountPayEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }
        #endregion		

		#region public TimeCountPayEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">实体主键</param>
        /// <returns>实体</returns>
        public TimeCountPayEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads a single TimeCountPayEntity by primary key through the manager; entity stays
            // null until GetEntity returns.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            TimeCountPayEntity entity = null;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							// The manager's result is returned as is; this method performs no
							// existence check of its own.
							entity = timeCountPayManager.GetEntity(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
		}
		#endregion

		#region public TimeCountPayEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		/// <summary>
		/// 按编号取实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">实体编号</param>
		/// <returns>实体</returns>
		public TimeCountPayEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			// Same flow as GetEntity, but the lookup key is the Code column, so which row is
			// returned when codes repeat is decided by the manager.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
			TimeCountPayEntity entity = null;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							entity = timeCountPayManager.GetEntityByCode(code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return entity;
		}
		#endregion
		
		#region public string GetIdByCode(BaseUserInfo userInfo, string code)
		/// <summary>
		/// 按编号取主键
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>主键</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			// Resolves a Code to its Id with a single-column read: the condition pairs FieldCode
			// with code, and the target column is FieldId.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
			// Declared without a value. The return compiles because every path either assigns it
			// in the inner try or throws.
			string propertyValue;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							// Example: code "C01" builds the condition FieldCode = "C01", and the
							// manager returns that row's Id column as a string.
							propertyValue = timeCountPayManager.GetProperty(new KeyValuePair<string, object>(TimeCountPayEntity.FieldCode, code), TimeCountPayEntity.FieldId);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return propertyValue;
		}
		#endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same single-column read as GetIdByCode, with FieldName as the target column instead
            // of FieldId.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string propertyValue;

            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager TimeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							// The local is named like its type, TimeCountPayManager. Inside this
							// block the name refers to the local instance, so GetProperty is
							// called as an instance method.
							propertyValue = TimeCountPayManager.GetProperty(new KeyValuePair<string, object>(TimeCountPayEntity.FieldCode, code), TimeCountPayEntity.FieldName);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return propertyValue;
        }
		#endregion

		#region public string GetNameById(BaseUserInfo userInfo, string Id)
		/// <summary>
        /// 按Id取名称
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="Id">主键</param>
		/// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			// Reads FieldName for the row whose FieldId equals Id; the same Id value goes into
			// both the log line and the condition.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
			string propertyValue;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager TimeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
                            propertyValue = TimeCountPayManager.GetProperty(new KeyValuePair<string, object>(TimeCountPayEntity.FieldId, Id), TimeCountPayEntity.FieldName);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return propertyValue;
		}
		#endregion
		
		#region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		/// <summary>
		/// 获取属性01
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">主键</param>
		/// <param name="targetField">目标列</param>
		/// <returns>列值</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			// General form of the name lookups: any targetField can be read for a given id.
			// targetField is a column name passed straight to the manager, so it has to name a
			// column of the TimeCountPay table.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
			string propertyValue;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							// The condition here is always FieldId = id; GetProperty02 and 03
							// accept other columns or several conditions.
							propertyValue = timeCountPayManager.GetProperty(new KeyValuePair<string, object>(TimeCountPayEntity.FieldId, id), targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return propertyValue;
		}
		#endregion

		#region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		/// <summary>
		/// 获取属性02
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">条件</param>
		/// <param name="targetField">目标列</param>
		/// <returns>列值</returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			// Reads targetField from the row matched by one arbitrary key-value condition.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// parameter.Value.ToString() throws NullReferenceException when the value is null, so
			// a null condition value fails in this log line before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			string propertyValue;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							propertyValue = timeCountPayManager.GetProperty(parameter, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return propertyValue;
		}
		#endregion

		#region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		/// <summary>
		/// 获取属性03
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">条件组</param>
		/// <param name="targetField">目标列</param>
		/// <returns>列值</returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			// Like GetProperty02, but the conditions come as a list that is handed to the manager
			// in one call; ParametersToString renders the list for the log.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			string propertyValue;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							propertyValue = timeCountPayManager.GetProperty(parameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return propertyValue;
		}
		#endregion
		
		#region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 设置属性01
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">主键</param>
		/// <param name="parameters">值组</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			// Updates the columns listed in parameters for one id and returns the manager's
			// affected-row count. Unlike the read methods, the operation log is written after the
			// update, so it carries the change description and is skipped if the update throws.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
			int returnValue = 0;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);
							
							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);

							// GetUpdateLog runs before SetProperty, so anything it reads from the
							// row reflects the state before the write; swapping the two lines
							// would make it read the row after it changed.
							string propertyValue = timeCountPayManager.GetUpdateLog(id, parameters);
							returnValue = timeCountPayManager.SetProperty(id, parameters);

							// The log goes through helper on the user-center connection, while the
							// update used businessHelper. These are separate connections, so a
							// failure here comes after the update has already been made.
							BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + propertyValue);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 设置属性02
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameter">条件</param>
		/// <param name="parameters">值组</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			// Updates one row found by an arbitrary condition. The condition is first turned into
			// an Id, then the same log-then-update sequence as SetProperty01 runs on that Id.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int returnValue = 0;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);
							
							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);

							// Only the single value GetProperty returns is used, so when several
							// rows match the condition, only that one Id is updated; SetProperty03
							// fetches all matching Ids instead.
							string memberId = timeCountPayManager.GetProperty(whereParameter, TimeCountPayEntity.FieldId);
							string log = timeCountPayManager.GetUpdateLog(memberId, parameters);
							returnValue = timeCountPayManager.SetProperty(memberId, parameters);

							BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + memberId + ")：" + log);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 设置属性03
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">条件组</param>
		/// <param name="parameters">值组</param>
		/// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
			// Updates every row matching a list of conditions, one Id at a time, and returns the
			// summed row counts. No transaction is opened on businessHelper in this overload, so
			// each per-Id update stands on its own.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int returnValue = 0;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);
							
							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);

                            // All Ids are fetched first and then updated one by one, so each row
                            // gets its own GetUpdateLog entry. Example: conditions that match Ids
                            // 3 and 8, with one updated row each, give returnValue 2 and two log
                            // records.
                            string[] memberIds = timeCountPayManager.GetProperties(whereParameters, TimeCountPayEntity.FieldId);
                            foreach (var memberId in memberIds)
                            {
                                string log = timeCountPayManager.GetUpdateLog(memberId, parameters);
                                // The += accumulates across the loop; an empty Id list leaves
                                // returnValue at 0.
                                returnValue += timeCountPayManager.SetProperty(memberId, parameters);

                                BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + memberId + ")：" + log);
                            }
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		/// <summary>
		/// 设置属性04
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">条件列</param>
		/// <param name="values">条件值</param>
		/// <param name="parameter">更新参数</param>
		/// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
			// Updates a single column on every row whose name column holds one of values. All of
			// it runs inside one business transaction, so the updates commit together or not at
			// all.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
			int returnValue = 0;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);
							// The transaction starts before the Id lookup, so the lookup and all
							// the updates share one transaction on businessHelper.
							businessHelper.BeginTransaction();
							
							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							
                            // GetProperties maps the condition column and its values to the
                            // matching Ids; each Id is then updated with the single key-value
                            // parameter.
                            string[] memberIds = timeCountPayManager.GetProperties(name, values, TimeCountPayEntity.FieldId);
                            foreach (var memberId in memberIds)
                            {
                                string log = timeCountPayManager.GetUpdateLog(memberId, parameter);
                                returnValue += timeCountPayManager.SetProperty(memberId, parameter);

                                // Operation log entries go through helper, which is outside the
                                // business transaction, so entries written before a later failure
                                // remain after the rollback.
                                BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + memberId + ")：" + log);
                            }

							// Commit runs only after every Id has succeeded. Any exception jumps
							// to the catch, where RollbackTransaction undoes the whole batch
							// before the exception is logged and rethrown.
							businessHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							businessHelper.RollbackTransaction();
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 设置属性05
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">条件列</param>
		/// <param name="values">条件值</param>
		/// <param name="parameters">列值组</param>
		/// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
			// Same as SetProperty04, but several columns are updated per row, and the Id lookup is
			// skipped when the condition column is already the Id.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int returnValue = 0;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);
							businessHelper.BeginTransaction();
							
							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
                            
							string[] memberIds = null;
							// The comparison lowercases name, so "Id", "ID" and "id" all take the
							// direct path. A null name throws NullReferenceException here, after
							// BeginTransaction, and the catch rolls back.
							if (name.ToLower() != "id")
							{
                                memberIds = timeCountPayManager.GetProperties(name, values, TimeCountPayEntity.FieldId);
							}
							else
							{
								// Each value becomes an Id through ToString, and a null value
								// stays null. Example: values {5, "7", null} give memberIds {"5",
								// "7", null}; the null still goes through GetUpdateLog and
								// SetProperty in the loop.
								memberIds = Array.ConvertAll(values, value => value == null ? null : value.ToString());
							}
							
                            // On the direct path, duplicate values yield duplicate Ids. Each
                            // duplicate is logged and updated again and adds its row count to
                            // returnValue once more.
                            foreach (var memberId in memberIds)
                            {
                                string log = timeCountPayManager.GetUpdateLog(memberId, parameters);
                                returnValue += timeCountPayManager.SetProperty(memberId, parameters);

                                BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + memberId + ")：" + log);
                            }
							
							businessHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							businessHelper.RollbackTransaction();
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
		}
		#endregion

		#region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		/// <summary>
		/// 设置批量属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">主键组</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">更新数据组</param>
		/// <returns>影响行数</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			// Sets one column to a different value per row: ids[i] receives updateValues[i], all
			// within one business transaction.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// string.Join runs on both arrays here, so a null ids or updateValues throws
			// ArgumentNullException before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			int returnValue = 0;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);
							TimeCountPayManager iTimeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							// The arrays must pair up one to one. A length mismatch throws before
							// BeginTransaction, so nothing is written. Example: ids {a, b, c} with
							// values {x, y} stops here.
							if (ids.Length != updateValues.Length)
							{
								Exception ex = new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(helper, userInfo, ex);
								throw ex;
							}
							businessHelper.BeginTransaction();
							// i walks updateValues in step with the foreach over ids. Example: ids
							// {a, b} and values {x, y} set a's column to x and b's to y, and
							// returnValue is the sum of both row counts.
							int i = 0;
							foreach (var id in ids)
							{
                                string log = iTimeCountPayManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
								returnValue += iTimeCountPayManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
								BaseLogManager.Instance.Add(helper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
								i++;
							}
							businessHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							businessHelper.RollbackTransaction();
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}
		#endregion

		#region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		/// <summary>
		/// 按编号设置批量属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">编号组</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">更新数据组</param>
		/// <returns>影响行数</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			// Like SetBatchProperties, but each row is addressed by its Code, and the manager
			// updates by condition instead of by Id.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			int returnValue = 0;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);
							TimeCountPayManager iTimeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							businessHelper.BeginTransaction();
							int i = 0;
							foreach (var code in codes)
							{
								// When updateValues is shorter than codes, updateValues[i] throws
								// IndexOutOfRangeException and the catch rolls back every earlier
								// update in the batch; values beyond codes.Length are never read.
								returnValue += iTimeCountPayManager.SetProperty(
									new KeyValuePair<string, object>(TimeCountPayEntity.FieldCode, code),
									new KeyValuePair<string, object>(updateField, updateValues[i]));
								// The log text records the code, the column and the new value
								// directly. No GetUpdateLog is taken, so previous values are not
								// captured.
								BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
								i++;
							}
							businessHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							businessHelper.RollbackTransaction();
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}
		#endregion

		#region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		/// <summary>
		/// 取多属性01
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">列名</param>
		/// <param name="values">值组</param>
		/// <param name="targetField">目标列</param>
		/// <returns>数据</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			// Reads targetField for every row whose fieldName column equals one of values and
			// returns the manager's string array unchanged.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
			string[] propertyValues;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							propertyValues = timeCountPayManager.GetProperties(fieldName, values, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return propertyValues;
		}
		#endregion

		#region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		/// <summary>
		/// 取多属性02
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">条件组</param>
		/// <param name="targetField">目标列</param>
		/// <returns>ListDT</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			// Array form of GetProperty03: every row matching the condition list contributes its
			// targetField value. The same manager overload backs the Id lookup in SetProperty03.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			string[] propertyValues;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							propertyValues = timeCountPayManager.GetProperties(whereParameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return propertyValues;
		}
		#endregion
		
		#region public string Add(BaseUserInfo userInfo, TimeCountPayEntity entity, out string statusCode, out string statusMessage)
		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">操作返回编码</param>
		/// <param name="statusMessage">操作返回信息</param>
		/// <returns>新增主键</returns>
        public string Add(BaseUserInfo userInfo, TimeCountPayEntity entity, out string statusCode, out string statusMessage)
        {
			// Inserts one entity and returns the new key produced by AddEntity; statusCode and
			// statusMessage describe the outcome to the caller.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

			string returnValue = string.Empty;
			// statusCode is cleared up front because out parameters must be assigned.
			// statusMessage is assigned only inside the try, which compiles because every other
			// path throws.
			statusCode = string.Empty;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							returnValue = timeCountPayManager.AddEntity(entity);
							// OKAdd is set only after AddEntity has returned, and GetStateMessage
							// turns that code into the text passed back through statusMessage.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = timeCountPayManager.GetStateMessage(statusCode);

							// Written after the insert so the record can include the new Id; a
							// failed insert leaves only the exception log.
							BaseLogManager.Instance.Add(helper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");

						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int Update(BaseUserInfo userInfo, TimeCountPayEntity entity, out string statusCode, out string statusMessage)
		/// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">操作返回编码</param>
		/// <param name="statusMessage">操作返回信息</param>
		/// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, TimeCountPayEntity entity, out string statusCode, out string statusMessage)
        {
			// Updates one whole entity and returns the affected-row count; a change description is
			// logged afterwards.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

			int returnValue = 0;
			statusCode = string.Empty;
			string log = string.Empty;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							// The change text is computed before UpdateEntity runs, so anything it
							// reads reflects the stored row before the write.
							log = timeCountPayManager.GetUpdateLog(entity);
							returnValue = timeCountPayManager.UpdateEntity(entity);
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = timeCountPayManager.GetStateMessage(statusCode);

							// Written only after UpdateEntity returns, so a rejected update leaves
							// just the exception log.
							BaseLogManager.Instance.Add(helper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);

						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion
		
		#region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 置删除状态01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Calls the manager's SetDeleted for one id and returns its row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// The operation log is written right after this Open and before the business
					// call, so the attempt is recorded even when SetDeleted later throws;
					// SetDeletedByCode logs only after success.
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							returnValue = timeCountPayManager.SetDeleted(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
		}
		#endregion

		#region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		/// <summary>
		/// 置删除状态02
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">条件</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			// Applies SetDeleted to the rows matched by one key-value condition.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Both this text line and the operation log call parameter.Value.ToString(), so a null
			// condition value throws before the business database is touched.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			int returnValue = 0;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							returnValue = timeCountPayManager.SetDeleted(parameter);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 置删除状态03
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">条件组</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			// Applies SetDeleted to the rows matching a list of conditions; the list is rendered
			// once for the text log and again for the operation log.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
			int returnValue = 0;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							// The manager receives the whole condition list in one call, and its
							// count is returned unchanged.
							returnValue = timeCountPayManager.SetDeleted(parameters);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion
		
		#region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		/// <summary>
		/// 按编号置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>影响行数</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			// Shortcut for SetDeleted02 with the condition FieldCode = code; unlike that overload,
			// the operation log is written only after the call succeeds.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
			int returnValue = 0;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							// The code becomes a FieldCode condition, and which rows it reaches is
							// left to the manager's condition form.
							returnValue = timeCountPayManager.SetDeleted(new KeyValuePair<string, object>(TimeCountPayEntity.FieldCode, code));

							BaseLogManager.Instance.Add(helper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion
		
		#region public string BatchAdd(BaseUserInfo userInfo, TimeCountPayEntity[] entities, out string statusCode, out string statusMessage)
		/// <summary>
		/// 批量新增
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体组</param>
		/// <param name="statusCode">操作返回编码</param>
		/// <param name="statusMessage">操作返回信息</param>
		/// <returns>新增主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, TimeCountPayEntity[] entities, out string statusCode, out string statusMessage)
        {
			// Inserts several entities inside one business transaction, so either all inserts
			// commit or the rollback undoes them all.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

			string returnValue = string.Empty;
			statusCode = string.Empty;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);
							businessHelper.BeginTransaction();

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							foreach (var entity in entities)
							{
								// returnValue is overwritten on each pass, so only the last
								// inserted Id is returned; each Id is written to the operation log
								// as it is produced. An empty entities array returns string.Empty
								// with statusCode OKAdd.
								returnValue = timeCountPayManager.AddEntity(entity);
								BaseLogManager.Instance.Add(helper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
							}
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = timeCountPayManager.GetStateMessage(statusCode);

							// Commit comes after the status text is built, so a GetStateMessage
							// failure also rolls back the inserts.
							businessHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							businessHelper.RollbackTransaction();
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

			return returnValue;
		}
		#endregion

		#region public int BatchUpdate(BaseUserInfo userInfo, TimeCountPayEntity[] entities, out string statusCode, out string statusMessage)
		/// <summary>
		/// 批量更新
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体组</param>
		/// <param name="statusCode">操作返回编码</param>
		/// <param name="statusMessage">操作返回信息</param>
		/// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, TimeCountPayEntity[] entities, out string statusCode, out string statusMessage)
        {
			// Updates several whole entities in one business transaction and returns the summed
			// affected-row counts.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

			int returnValue = 0;
			statusCode = string.Empty;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);
							businessHelper.BeginTransaction();

							// 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							foreach (var entity in entities)
							{
								// For each entity, the change text is computed before its update,
								// as in Update, and logged with entity.Id afterwards. Example:
								// three entities that each update one row give returnValue 3.
								string log = timeCountPayManager.GetUpdateLog(entity);
								returnValue += timeCountPayManager.UpdateEntity(entity);
								BaseLogManager.Instance.Add(helper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
							}
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = timeCountPayManager.GetStateMessage(statusCode);

							businessHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							businessHelper.RollbackTransaction();
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Passes all ids to the manager's SetDeleted in one call inside a transaction. The
            // operation log lists the full id array before the business work starts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // string.Join throws ArgumentNullException for a null ids array, before any connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;
			
			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);
							TimeCountPayManager iTimeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
							businessHelper.BeginTransaction();
							// Array covariance allows the cast from string[] to object[]. It gives
							// the argument the static type object[], which selects the manager's
							// array overload.
							returnValue = iTimeCountPayManager.SetDeleted((object[])ids);
							businessHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							businessHelper.RollbackTransaction();
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		/// <summary>
		/// 批量置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">编号组</param>
		/// <returns>影响行数</returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to Ids, then deletes those Ids in one manager call; the operation log
            // lists the resolved Ids, not the codes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;

            // Declared outside the using blocks, but read only inside the try, after GetProperties
            // has filled it.
            string[] ids = null;

			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessHelper.Open(BusinessDbConnection);

							TimeCountPayManager iTimeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);

							// The lookup runs before BeginTransaction, so only the delete itself
							// is inside the transaction.
							ids = iTimeCountPayManager.GetProperties(TimeCountPayEntity.FieldCode, codes, TimeCountPayEntity.FieldId);
							businessHelper.BeginTransaction();
							returnValue = iTimeCountPayManager.SetDeleted((object[])ids);
							businessHelper.CommitTransaction();
							// Logged after the commit, so a failed delete leaves only the
							// exception log and no operation record.
							BaseLogManager.Instance.Add(helper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
						}
						catch (Exception ex)
						{
							businessHelper.RollbackTransaction();
							BaseExceptionManager.LogException(helper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

        /// <summary>
        /// Computes a charge for one rental under the rule whose id is RentPlanID, using
        /// LockersRightEntity.Starttime as the start, and fills Msg with an itemised text of how
        /// the amount was built. CountType 1 charges a flat DCMoney and CountType 0 charges by
        /// elapsed time. Any other CountType leaves the amount at 0 and Msg empty.
        /// </summary>
        public decimal CountMoney(BaseUserInfo userInfo, string RentPlanID, LockersRightEntity LockersRightEntity, out string Msg)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法： 计算收费金额");

            // Both outputs start at zero and empty, so the caller gets defined values even when
            // the inner catch returns early.
            decimal returnValue = 0;  
            Msg = "";  
			using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helper.Open(UserCenterDbConnection);

					// 日志记录
					BaseLogManager.Instance.Add(helper, userInfo, serviceName, "计算收费金额", MethodBase.GetCurrentMethod());

					// 取业务逻辑
					using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            // trs collects the itemised lines; each branch appends to it and
                            // copies it into Msg.
                            string trs = string.Empty;
							businessHelper.Open(BusinessDbConnection);

                            // 执行指令
							TimeCountPayManager timeCountPayManager = new TimeCountPayManager(businessHelper, userInfo);
                            //获得收费规则
                            TimeCountPayEntity TimeCountPayEntity = timeCountPayManager.GetEntity(RentPlanID);
                             //个数
                            if (TimeCountPayEntity.CountType == 1)
                            {
                                // Flat charge: the rule's DCMoney is returned directly, whatever
                                // the start time in LockersRightEntity.
                                returnValue = (decimal)TimeCountPayEntity.DCMoney;
                                trs = trs + "单个数量收费：[" + returnValue.ToString()+ "]元  "+Environment.NewLine;
                                Msg= trs;
                            }
                            //时间
                            else if (TimeCountPayEntity.CountType == 0)
                            {
                                decimal FeeMony = 0;
                                // The current time comes from the database server through
                                // DBServiceHelper.businessDbHelper rather than this machine's
                                // clock, so elapsed time is measured against the server. GETDATE
                                // and CONVERT are SQL Server functions.
                                DataTable dt = DBServiceHelper.businessDbHelper.Fill(userInfo, "select CONVERT(datetime,GETDATE(),120)");
                                // The first cell is converted through its string form by
                                // ConvertUtil.ToDateTime. An exception from this or the following
                                // conversions reaches the inner catch, which logs it and returns
                                // the amount computed so far.
                                System.DateTime sysTime = ConvertUtil.ToDateTime(dt.Rows[0][0].ToString());
                                System.DateTime InTime = (System.DateTime)LockersRightEntity.Starttime;
                                // Timit is the free period in minutes. Example: FreeTimeHour 0 and
                                // FreeTimeMinute 30 give 30.
                                int Timit = (int)TimeCountPayEntity.FreeTimeHour * 60 + (int)TimeCountPayEntity.FreeTimeMinute;
                                // Times is the span from InTime to sysTime that the rest of the
                                // method treats as minutes: it is compared with Timit and printed
                                // with the minute label.
                                int Times = DateUtil.GetYearsSpan(InTime, sysTime)*60*60*60 + 
                                    DateUtil.GetMonthsSpan(InTime, sysTime)*60*60*60 +
                                    DateUtil.GetDaysSpan(InTime, sysTime)*60*60 +
                                    DateUtil.GetHoursSpan(InTime, sysTime)*60 + 
                                    DateUtil.GetMinutesSpan(InTime, sysTime);
                                 trs = trs + "租赁总时长[" + InTime.ToString()  +"至"+ sysTime.ToString() + "]：合计[" + Times.ToString() + "]分钟  "+Environment.NewLine;
                                // When a free period exists and is shorter than the rental, a
                                // zero-charge line for it is added before the rest is charged. A
                                // rental that fits inside the free period gets that line from the
                                // branch below instead, so it never appears twice.
                                if (Timit > 0 && Timit < Times)
                                {
                                    trs = trs + "免费时间[0至" + Timit.ToString() + "分钟]:收费[0元]  " + Environment.NewLine;
                                }
                                // A rental no longer than the free period costs nothing. Example:
                                // Timit 30 and Times 25 give returnValue 0. When both are 0, this
                                // branch is taken as well.
                                if (Timit >= Times)
                                {
                                    returnValue = 0;
                                    trs = trs + "免费时间[0至" + Timit.ToString() + "分钟]:收费[0元]  " + Environment.NewLine;
                                }
                                else
                                {
                                    // Only minutes beyond the free period are charged. Example:
                                    // Times 200 and Timit 30 leave 170.
                                    Times = Times - Timit;
                                    //固额收费时间
                                    int FeeTime1 = (int)TimeCountPayEntity.FirstHour * 60 + (int)TimeCountPayEntity.FirstMinute;
                                    // FeeTime1 is the first, fixed-price period in minutes. If the
                                    // charged minutes fit within it, FirstMoney is the whole
                                    // charge, and this branch returns it without passing through
                                    // the UpLimite comparison further down. Example: FeeTime1 60
                                    // and 45 charged minutes give FirstMoney.
                                    if (FeeTime1 >= Times)
                                    {
                                        returnValue = (decimal)TimeCountPayEntity.FirstMoney;
                                        trs = trs + "定额收费时间[" + Timit.ToString() + "至" +  (FeeTime1 + Timit).ToString() + "分钟]:耗时["+  Times.ToString() + "]分钟,收费[" + returnValue + "元]  " + Environment.NewLine;
                                        FeeMony += (decimal)TimeCountPayEntity.FirstMoney;
                                        trs = trs + "总计收费：[" + FeeMony.ToString("#0.00") + "]元 " + Environment.NewLine;
                                        Msg = trs;
                                    }
                                    else
                                    {
                                        // A zero first period adds neither FirstMoney nor a line.
                                        // Otherwise FirstMoney is charged once, and its minutes
                                        // are consumed below.
                                        if (FeeTime1>0)
                                        {
                                            FeeMony += (decimal)TimeCountPayEntity.FirstMoney;
                                            trs = trs + "定额收费时间[" + Timit.ToString()  + "至"+ (FeeTime1+Timit).ToString()+"分钟]：耗时[" + FeeTime1.ToString() + "]分钟,收费:[" + ((decimal)TimeCountPayEntity.FirstMoney).ToString("#0.00") + "]元  " + Environment.NewLine;
                                        }
                                        // Subtracted even when FeeTime1 is 0, which leaves Times
                                        // unchanged. Example: 170 − 60 = 110 minutes for the timed
                                        // tier.
                                        Times = Times - FeeTime1;
                                        decimal SecondMony = 0;
                                        //计时时间
                                        int PlanTime = (int)TimeCountPayEntity.SecondHour*60+(int)TimeCountPayEntity.SecondMinute;
                                        // PlanTime is the length of one timed period in minutes.
                                        // The check keeps the modulo and division below from
                                        // dividing by zero, and a zero period makes the timed part
                                        // free.
                                        if (PlanTime > 0)
                                        {
                                            // Every started period is charged in full. Example:
                                            // 110 minutes with a 30-minute period give 3 whole
                                            // periods and a remainder of 20, so SecondeMoney 2
                                            // yields 3 × 2 + 2 = 8.
                                            int remainder =Times % PlanTime;//余数（不足一个计时周期的按一个周期计）
                                            int periods = (Times / PlanTime);//整计时周期数

                                            SecondMony = SecondMony+(periods  * (decimal)(TimeCountPayEntity.SecondeMoney) + (remainder>0?(decimal)TimeCountPayEntity.SecondeMoney:0));
                                       }
                                        FeeMony = FeeMony+SecondMony;
                                        if(Times>0)
                                        {
                                            // The printed range continues the minute scale of the
                                            // earlier lines, from the end of the first period to
                                            // the end of the rental.
                                            trs = trs + "计时收费时间[" + (FeeTime1 + Timit).ToString() + "至" + (FeeTime1 + Timit + Times).ToString() + "分钟]：耗时[" + Times.ToString() + "]分钟,收费:[" + SecondMony.ToString("#0.00") + "]元  " + Environment.NewLine;
                                        }
                                        trs = trs + "总计收费：[" + FeeMony.ToString("#0.00") + "]元 " + Environment.NewLine;
                                        // UpLimite caps the total only when it is positive; 0
                                        // means no cap. Example: free 30 minutes, first 60 minutes
                                        // for 5, then 2 per 30 minutes, over 200 minutes gives 5 +
                                        // 8 = 13, cut to 10 when UpLimite is 10.
                                        if (FeeMony>TimeCountPayEntity.UpLimite&& TimeCountPayEntity.UpLimite>0)
                                        {
                                            FeeMony = (decimal)TimeCountPayEntity.UpLimite;
                                            trs = trs + "超过最高收费额度：[" + ((decimal)TimeCountPayEntity.UpLimite).ToString("#0.00") +"]元,实际收费:[" + ((decimal)TimeCountPayEntity.UpLimite).ToString("#0.00") + "]元  " + Environment.NewLine;
                                        }
                                        returnValue = FeeMony;
                                        Msg = trs;
                                    }
                                }

								// Reassigned after both branches, so the free-period case, which
								// does not set Msg itself, also returns its text.
								Msg = trs;
                            }
						}
						catch (Exception ex)
						{
							// Unlike every other method here, a business-side exception is logged
							// and the method returns the amount reached so far instead of
							// rethrowing. Msg then holds whatever was assigned before the failure,
							// possibly still empty.
							BaseExceptionManager.LogException(helper, userInfo, ex);
							return returnValue; 
						}
						finally
						{
							businessHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// Failures on the user-center side, such as opening helper or writing the
					// start log, are still rethrown.
					BaseExceptionManager.LogException(helper, userInfo, ex);
					throw ex;
				}
				finally
				{
					helper.Close();
				}
			}
            // Reached after the using blocks have closed both helpers; returns the computed
            // amount.
            return returnValue;
        }
	}
}
