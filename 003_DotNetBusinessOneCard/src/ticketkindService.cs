/*
 * Provides a WCF service class that reads and writes rows of the ticket_kind table and, in its
 * composite Add and Update methods, the child rows that point at a kind. The simpler methods share
 * one path. Each starts a debug timer and writes a text log line. It then opens a user-centre
 * helper for audit and exception records and a business helper for the data, and hands the work to
 * ticketkindManager. Both helpers are closed in finally blocks before the timer stops. Writes that
 * touch several rows wrap the business helper in a transaction, while audit entries go through the
 * separate user-centre helper. The composite methods near the end skip the timer, the text log and
 * audit entries, and report success through statusCode and statusMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Reflection;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// ticketkindService
	/// 票务种类,(门票、用品、酒店客房)
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class ticketkindService : MarshalByRefObject, IticketkindService, IticketkindServiceAuto
	{
		/// <summary>
		/// Service name passed to every BaseLogManager entry in this class and included in most
		/// text log lines, so the audit records this class writes carry the same service label.
		/// </summary>
		private string serviceName = "ticketkind";
		/// <summary>
		/// Both connection strings are read from BaseSystemInfo once, when the instance is built; a
		/// later change to BaseSystemInfo does not reach an instance that already exists. In this
		/// class the user-centre connection is used only for audit and exception records.
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		/// <summary>
		/// Connection string for the business database, which every method opens to read or write
		/// the ticket-kind data and its related rows.
		/// </summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

		#region public System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values)
		/// <summary>
		/// 获取数据表01
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">匹配字段</param>
		/// <param name="values">匹配值列表</param>
		/// <returns></returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// StartDebug returns a start value that must be handed back to EndDebug at the end.
			// EndDebug is reached only when no exception escapes, because every catch below
			// rethrows.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// userInfo must not be null, since RealName is read before anything else. string.Join
			// throws on a null values array, so a null list fails here before any connection is
			// opened, while an empty array logs as an empty list.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
			// The named empty table is only a placeholder. On success the manager's result
			// replaces it, and on failure the method throws, so this instance is never returned.
			DataTable dt = new DataTable(ticketkindEntity.TableName);
			// The two helpers are nested. The user-centre helper stays open for the whole call so
			// that audit and exception records can be written, and the business helper inside it
			// runs the actual query. Each is closed in its own finally and disposed again by its
			// using block.
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					// The access entry is written before the query runs, so a read that later
					// fails still leaves an audit record.
					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							// The manager is bound to the business helper and to the caller, so
							// every query it runs uses the connection opened just above.
							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// Rows are matched where fieldName is in values, and they are always
							// ordered by the SortCode field, because this overload has no sort
							// argument.
							dt = manager.GetDataTable(fieldName, values, ticketkindEntity.FieldSortCode);
							// The table name is set again after the call, so the returned table
							// carries the entity's table name whatever name the manager gave it.
							dt.TableName = ticketkindEntity.TableName;
						}
						catch (Exception ex)
						{
							// The failure is recorded through the user-centre helper, which is
							// still open, and then rethrown. The rethrown exception then reaches
							// the outer catch, which records it a second time before passing it
							// on.
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							// Closing in finally releases the business connection on success and
							// on failure alike, before control returns to the outer block.
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// Catches failures from opening the user-centre helper, from the audit write,
					// and those rethrown from the inner block, then rethrows them all.
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return dt;
		}
		#endregion

		#region public System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		/// <summary>
		/// 获取数据表02
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="selectField">需要返回的列</param>
		/// <param name="whereSql">查询条件(为空则查询全部)</param>
		/// <param name="sort">排序(为空则为SortCode)</param>
		/// <returns></returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// selectField, whereSql and sort are logged as the caller gave them, before the
			// default sort is applied, so a missing sort shows as blank in this line.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
			// A null or empty sort falls back to the SortCode field. For example, sort = ""
			// becomes ticketkindEntity.FieldSortCode, while any non-empty text is passed on
			// unchanged.
			if (string.IsNullOrEmpty(sort))
			{
				sort = ticketkindEntity.FieldSortCode;
			}
			DataTable dt = new DataTable(ticketkindEntity.TableName);
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// The manager receives the select list, the condition text and the
							// sort exactly as they stand at this point. Only sort has been
							// defaulted in this layer.
							dt = manager.GetDataTable(selectField, whereSql, sort);
							dt.TableName = ticketkindEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return dt;
		}
		#endregion

		#region public System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		/// <summary>
		/// 获取数据表03
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="selectField">需要返回的列</param>
		/// <param name="parameters">查询条件</param>
		/// <param name="sort">排序(为空则为SortCode)</param>
		/// <returns></returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// ParametersToString renders the condition pairs for the text log only. The list
			// itself goes to the manager unchanged.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
			if (string.IsNullOrEmpty(sort))
			{
				// Same default as the SQL-text overload: an empty or null sort becomes the
				// SortCode field.
				sort = ticketkindEntity.FieldSortCode;
			}
			DataTable dt = new DataTable(ticketkindEntity.TableName);
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// The conditions are key/value pairs rather than SQL text. The manager
							// takes selectField first and the pairs second, which is the reverse
							// of this method's own parameter order.
							dt = manager.GetDataTable(selectField, parameters, sort);
							dt.TableName = ticketkindEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return dt;
		}
		#endregion

		#region public System.Data.DataTable GetDataTableByPage(DotNet.Utilities.BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		/// <summary>
		/// 获取分页数据表01
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="recordCount">返回值记录数</param>
		/// <param name="sort">排序</param>
		/// <param name="pageIndex">页数</param>
		/// <param name="pageSize">每页记录数</param>
		/// <param name="selectField">返回结果字段</param>
		/// <param name="whereSql">查询条件</param>
		/// <param name="group">分组条件</param>
		/// <returns></returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the text log; pageSize and group are not part of the
            // line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
			DataTable dt = new DataTable(ticketkindEntity.TableName);
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					// As with the other reads, the audit entry comes before the paging query.
					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							// Paging goes through DbLogic directly instead of the manager, passing
							// the table name and the Id field name. recordCount is filled by this
							// call. Unlike the other table readers, sort has no default here, so
							// the caller's value is used as it stands.
							dt = DbLogic.GetDataTableByPage(dbBusiness, out recordCount, ticketkindEntity.TableName, ticketkindEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							dt.TableName = ticketkindEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return dt;
		} 
		#endregion

		#region public ticketkindEntity GetEntity(DotNet.Utilities.BaseUserInfo userInfo, string id)
		/// <summary>
		/// 获取实体01
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">id</param>
		/// <returns></returns>
		public ticketkindEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
			// The entity is returned exactly as the manager gives it. This method adds no
			// not-found check of its own.
			ticketkindEntity entity = null;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// The lookup is by primary key string through the manager bound to the
							// business connection.
							entity = manager.GetEntity(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return entity;
		}
		#endregion

		#region public ticketkindEntity GetEntityByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
		/// <summary>
		/// 获取实体(按Code)
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">Code</param>
		/// <returns></returns>
		public ticketkindEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
			ticketkindEntity entity = null;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					// The audit label here differs from the method name used in the text log line,
					// so audit searches must use this label.
					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// Same flow as GetEntity, with the match taken on the Code value
							// instead of the Id.
							entity = manager.GetEntityByCode(code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return entity;
		}
		#endregion

        #region public string GetIdByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
		/// <summary>
		/// 取Id
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns></returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

			// Left unassigned at first. The compiler accepts returning it because every catch path
			// rethrows, so returnValue is always set by the time the end is reached.
			string returnValue;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// Looks up the Id column of the row whose Code equals code. The same
							// single-pair GetProperty call, with a different match column or
							// target column, serves GetNameByCode and GetNameById below.
							returnValue = manager.GetProperty(new KeyValuePair<string, object>(ticketkindEntity.FieldCode, code), ticketkindEntity.FieldId);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public string GetNameByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
		/// <summary>
		/// 取 Name (用Code获取)
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">code</param>
		/// <returns></returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

			string returnValue;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// Same lookup as GetIdByCode, but it returns the Name column instead
							// of the Id.
							returnValue = manager.GetProperty(new KeyValuePair<string, object>(ticketkindEntity.FieldCode, code), ticketkindEntity.FieldName);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

        #region public string GetNameById(DotNet.Utilities.BaseUserInfo userInfo, string Id)
		/// <summary>
		/// 取 Name (用Id获取)
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="Id">Id</param>
		/// <returns></returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

			string returnValue;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// Matches on the Id field rather than on Code, so Id here is the
							// primary key value passed as a string.
							returnValue = manager.GetProperty(new KeyValuePair<string, object>(ticketkindEntity.FieldId, Id), ticketkindEntity.FieldName);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, string targetField)
		/// <summary>
		/// 获取属性01
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">Id (主键)</param>
		/// <param name="targetField">获取的列</param>
		/// <returns></returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// targetField is free text chosen by the caller and is logged and passed on without
			// checks in this layer.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

			string returnValue;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// The match is always on Id, and only the target column varies. For
							// example, id "12" with targetField set to FieldName returns the same
							// value that GetNameById gives for "12".
							returnValue = manager.GetProperty(new KeyValuePair<string, object>(ticketkindEntity.FieldId, id), targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		/// <summary>
		/// 获取属性02
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">匹配参数</param>
		/// <param name="targetField">获取的列</param>
		/// <returns></returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// parameter.Value.ToString() throws when the match value is null, so a null value
			// fails in this log line before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			string returnValue;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// The pair is forwarded as given, so the caller chooses both the match
							// column and its value.
							returnValue = manager.GetProperty(parameter, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		/// <summary>
		/// 获取属性03
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">匹配参数集合</param>
		/// <param name="targetField">获取的列（只能单列）</param>
		/// <returns></returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The whole condition list is logged through ParametersToString, in the same format as
			// the other list-based methods.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			string returnValue;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// The list of pairs is forwarded whole to the manager. This layer does
							// not inspect, reorder or check it.
							returnValue = manager.GetProperty(parameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 根据id设置列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">条件值</param>
		/// <param name="parameters">设定列值对列表</param>
		/// <returns></returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The id and the rendered update pairs are logged before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
			int returnValue = 0;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					// No audit entry is written before the update. It is added only after
					// SetProperty succeeds, so a failed update leaves no entry.
					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// The change text is gathered before the row is written. The audit
							// entry added after the update carries this text together with the id.
							string updateLog = manager.GetUpdateLog(id, parameters);
							// The manager's count is passed straight back to the caller.
							returnValue = manager.SetProperty(id, parameters);

							BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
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
		/// <param name="whereParameter">条件 (" " 置为 null)</param>
		/// <param name="parameters">更新列</param>
		/// <returns></returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// ParametersToString is used both for the single condition pair and for the update
			// list.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int returnValue = 0;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// Resolves the single Id that GetProperty returns for the condition
							// and then updates only that row. If several rows match, the others
							// stay unchanged; SetProperty03 differs here by looping over every
							// match.
							string id = manager.GetProperty(whereParameter, ticketkindEntity.FieldId);
							string updateLog = manager.GetUpdateLog(id, parameters);
							// The same id drives the change text, the update and the audit entry,
							// so all three refer to one row.
							returnValue = manager.SetProperty(id, parameters);

							BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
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
		/// <param name="whereParameters">条件</param>
		/// <param name="parameters">更新列</param>
		/// <returns></returns>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int returnValue = 0;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);

							// Every matching Id is fetched first, and then each row is updated and
							// audited in turn. returnValue adds up the per-row counts: three
							// matches that each return 1 give 3, and no match gives 0 with no
							// audit entries.
							string[] ids = manager.GetProperties(whereParameters, ticketkindEntity.FieldId);
							// No transaction is opened in this overload, so rows updated before a
							// failing one stay updated.
							foreach (string id in ids)
							{
								string updateLog = manager.GetUpdateLog(id, parameters);
								returnValue += manager.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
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
		/// <param name="parameter">更新列</param>
		/// <returns></returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
			int returnValue = 0;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							// The transaction covers the Id lookup and every update, so a failure
							// on any row rolls back all earlier rows from this call.
							dbBusiness.BeginTransaction();

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);

							// Rows are matched where the column name is in values, and the single
							// update pair is then applied to each matching row.
							string[] ids = manager.GetProperties(name, values, ticketkindEntity.FieldId);
							foreach (string id in ids)
							{
								string updateLog = manager.GetUpdateLog(id, parameter);
								returnValue += manager.SetProperty(id, parameter);
								// Audit entries are written through dbUser, which takes no part in
								// the business transaction, so entries written before a failure
								// remain after the rollback.
								BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}

							dbBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Rolls back every update made in this call before the exception is
							// recorded and rethrown.
							dbBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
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
		/// <param name="name">条件列，若列名是 Id 则使用主键</param>
		/// <param name="values">条件值</param>
		/// <param name="parameters">更新列</param>
		/// <returns></returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// string.Join throws on a null values array, so a null list fails in this line before
			// any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int returnValue = 0;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							dbBusiness.BeginTransaction();

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							string[] ids = null;
							// name is compared with "id" in lower case, so "Id", "ID" and "id" all
							// skip the lookup and treat values as the Ids themselves. Any other
							// column name resolves the Ids through GetProperties.
							if (name.ToLower() != "id")
							{
								ids = manager.GetProperties(name, values, ticketkindEntity.FieldId);
							}
							else
							{
								// Each value becomes its string form and a null stays null. For
								// example, values {5, "7", null} give ids {"5", "7", null}, and
								// the null entry is passed to GetUpdateLog and SetProperty as it
								// is.
								ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
							}
							// Per-row counts add up as in SetProperty04, inside the same
							// all-or-nothing transaction, with one audit entry for each row.
							foreach (string id in ids)
							{
								string updateLog = manager.GetUpdateLog(id, parameters);
								returnValue += manager.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}

							dbBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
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
		/// <param name="ids">条件值</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">更新列值</param>
		/// <returns></returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// string.Join throws on a null ids or updateValues array, so either one fails here
			// before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			int returnValue = 0;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					// A start entry is logged before the batch runs, and one entry for each row
					// follows after that row is updated.
					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);

							// Ids and values are paired by position, so the arrays must be the
							// same length. The check runs before the transaction begins, and the
							// error is recorded before it is thrown.
							if (ids.Length != updateValues.Length)
							{
								Exception exParameter = new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(dbUser, userInfo, exParameter);
								throw exParameter;
							}

							dbBusiness.BeginTransaction();
							int number = 0;
							// number advances in step with the foreach, pairing ids[k] with
							// updateValues[k]. For example, ids {"5","9"} with values {"A","B"}
							// set updateField to A on row 5 and to B on row 9, and returnValue
							// sums both counts.
							foreach (string id in ids)
							{
								// The change text for each row is gathered before that row's
								// update, using the same pair that is then written.
								string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[number]));
								returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[number]));
								BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);

								number++;
							}

							// A single commit covers every row, so the batch is applied as a whole
							// or not at all.
							dbBusiness.CommitTransaction();

						}
						catch (Exception ex)
						{
							dbBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}

				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		} 
		#endregion

		#region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		/// <summary>
		/// 设置批量属性 (按编号)
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">条件编号值</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">更新列值</param>
		/// <returns></returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes,string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Codes and values are logged side by side, in the order in which they will be paired.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			int returnValue = 0;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);

							dbBusiness.BeginTransaction();
							int number = 0;
							// Codes are paired with values by position, but there is no length
							// check. A shorter updateValues makes the indexing throw and the whole
							// batch roll back, while extra values are ignored.
							foreach (string code in codes)
							{
								// Each update matches on the Code field directly, so no Id lookup
								// or change text is produced. The audit entry records the code,
								// the field and the new value instead.
								returnValue += manager.SetProperty(new KeyValuePair<string, object>(ticketkindEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[number]));
								BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[number]);

								number++;
							}

							// The commit comes after every code has been updated and audited.
							dbBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		/// <summary>
		/// 获取多属性01
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">匹配字段</param>
		/// <param name="values">匹配值列表</param>
		/// <param name="targetField">属性列</param>
		/// <returns></returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName,string[] values, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// string.Join throws on a null values array here, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
			string[] returnValues;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// Returns the targetField values of every row whose fieldName is in
							// values, as a string array. SetProperty04 and BatchSetDeleteByCodes
							// use the same manager call to turn conditions into Ids.
							returnValues = manager.GetProperties(fieldName, values, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValues;
		}
		#endregion

		#region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		/// <summary>
		/// 获取多属性02
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">条件参数</param>
		/// <param name="targetField">属性列</param>
		/// <returns></returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			string[] returnValues;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// The condition pairs are forwarded whole, and the target column comes
							// back as an array with one entry for each matching row.
							returnValues = manager.GetProperties(whereParameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValues;
		}
		#endregion

		#region public string Add(DotNet.Utilities.BaseUserInfo userInfo, ticketkindEntity entity, out string statusCode, out string statusMessage)
		/// <summary>
		/// 新增实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">操作码</param>
		/// <param name="statusMessage">提示消息</param>
		/// <returns></returns>
		public string Add(BaseUserInfo userInfo, ticketkindEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
			// Stays empty unless AddEntity returns. On success it holds the new row's key as the
			// manager returned it.
			string returnValue = string.Empty;
			// statusCode gets a value up front, but statusMessage is assigned only on success. The
			// compiler allows this because every failure path throws.
			statusCode = string.Empty;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// The key returned by AddEntity goes back to the caller and is also
							// written into the audit entry.
							returnValue = manager.AddEntity(entity);
							// The status code is the OKAdd value as text, and GetStateMessage
							// turns it into the message handed back to the caller.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int Update(DotNet.Utilities.BaseUserInfo userInfo, ticketkindEntity entity, out string statusCode, out string statusMessage)
		/// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">操作码</param>
		/// <param name="statusMessage">提示消息</param>
		/// <returns></returns>
		public int Update(BaseUserInfo userInfo, ticketkindEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
			int returnValue = 0;
			statusCode = string.Empty;
			// Declared outside the try blocks but assigned and used only inside them.
			string updateLog = string.Empty;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);

							// The change text is gathered before UpdateEntity writes, and the
							// audit entry with entity.Id is added only after the write returns.
							updateLog = manager.GetUpdateLog(entity);
							returnValue = manager.UpdateEntity(entity);
							// On success the status becomes the OKUpdate value, and the returned
							// count is whatever UpdateEntity reported.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, string id)
		/// <summary>
		/// 置删除状态01
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">Id</param>
		/// <returns></returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
			int returnValue = 0;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					// Unlike the update methods, this audit entry is written before the row is
					// touched, so it exists even when SetDeleted later fails.
					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// Marks the row by Id through the manager and returns the manager's
							// count.
							returnValue = manager.SetDeleted(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		/// <summary>
		/// 置删除状态02
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">匹配参数</param>
		/// <returns></returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// parameter.Value.ToString() throws for a null value, both in this log line and in the
			// audit text below, so a null match value never reaches the manager.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			int returnValue = 0;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// The manager applies the delete mark to the rows matched by the
							// single pair.
							returnValue = manager.SetDeleted(parameter);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 置删除状态03
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">匹配参数</param>
		/// <returns></returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
			int returnValue = 0;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					// The audit entry repeats the rendered conditions and is written before the
					// delete, as in the other SetDeleted overloads.
					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// The whole condition list goes to the manager in one call. No
							// transaction is opened here.
							returnValue = manager.SetDeleted(parameters);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetDeletedByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
		/// <summary>
		/// 置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns></returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
			int returnValue = 0;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// Reuses the key/value overload of SetDeleted with the Code field.
							// This method logs only after that call returns, in contrast to the
							// SetDeleted overloads above.
							returnValue = manager.SetDeleted(new KeyValuePair<string, object>(ticketkindEntity.FieldCode, code));
							BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);

						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion
		#region public string BatchAdd(DotNet.Utilities.BaseUserInfo userInfo, ticketkindEntity[] entities, out string statusCode, out string statusMessage)
		/// <summary>
		/// 批量新增实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体列表</param>
		/// <param name="statusCode">操作码</param>
		/// <param name="statusMessage">提示消息</param>
		/// <returns></returns>
		public string BatchAdd(BaseUserInfo userInfo, ticketkindEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
			string returnValue = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							// One transaction wraps every insert, so an exception on any entity
							// rolls back all earlier inserts from this call.
							dbBusiness.BeginTransaction();

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							foreach (ticketkindEntity entity in entities)
							{
								// returnValue is overwritten on each pass, so the method returns
								// the key of the last entity added, or an empty string when
								// entities is empty.
								returnValue = manager.AddEntity(entity);
								BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
							}
							// The status is set once for the whole batch, after the loop and
							// before the commit.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);

							dbBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int BatchUpdate(DotNet.Utilities.BaseUserInfo userInfo, ticketkindEntity[] entities, out string statusCode, out string statusMessage)
		/// <summary>
		/// 批量更新实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体列表</param>
		/// <param name="statusCode">操作码</param>
		/// <param name="statusMessage">提示消息</param>
		/// <returns></returns>
		public int BatchUpdate(BaseUserInfo userInfo, ticketkindEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
			int returnValue = 0;
			statusCode = string.Empty;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							// All updates share one transaction, so the batch is applied
							// completely or not at all.
							dbBusiness.BeginTransaction();

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							foreach (ticketkindEntity entity in entities)
							{

								// The change text for each entity is gathered before its update
								// and logged with its Id after the update.
								string updateLog = manager.GetUpdateLog(entity);
								// Counts from each UpdateEntity call add up, so two entities that
								// each update one row return 2.
								returnValue += manager.UpdateEntity(entity);
								BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);

							}
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);

							dbBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int BatchSetDelete(DotNet.Utilities.BaseUserInfo userInfo, string[] ids)
		/// <summary>
		/// 批量设置删除标志
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">条件值</param>
		/// <returns></returns>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
			int returnValue = 0;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					// The audit entry lists every requested id and is written before the
					// transaction starts, so it is present even if the delete rolls back.
					BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							dbBusiness.BeginTransaction();
							// The whole id array goes to the manager in one call inside the
							// transaction.
							returnValue = manager.SetDeleted(ids);
							dbBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int BatchSetDeleteByCodes(DotNet.Utilities.BaseUserInfo userInfo, string[] codes)
		/// <summary>
		/// 批量设置删除标志(Code)
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">条件值</param>
		/// <returns></returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
			int returnValue = 0;
			// Declared outside the try blocks and filled by the Code lookup below.
			string[] ids = null;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							// Codes are first turned into Ids through GetProperties, outside the
							// transaction. Only the soft delete itself runs inside it.
							ids = manager.GetProperties(ticketkindEntity.FieldCode, codes, ticketkindEntity.FieldId);

							dbBusiness.BeginTransaction();
							returnValue = manager.SetDeleted(ids);
							dbBusiness.CommitTransaction();

							// The audit entry is written after the commit and lists the resolved
							// Ids rather than the codes the caller passed.
							BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
						}
						catch (Exception ex)
						{
							dbBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbUser, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(dbUser, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		} 
		#endregion

        #region  public string 分账批量调整比例(BaseUserInfo userInfo, List<tShopCountRecordEntity> 账户分账, string UpdateLst, out string statusCode, out string statusMessage)
        /// <summary>
        /// Runs a caller-supplied SQL text and then updates each record in 账户分账, all in one
        /// business transaction. Unlike the methods above it writes no debug timing, text log,
        /// audit or exception record, and it always returns an empty string.
        /// </summary>
        public string 分账批量调整比例(BaseUserInfo userInfo,System.Collections.Generic.List<tShopCountRecordEntity> 账户分账,string UpdateLst, out string statusCode, out string statusMessage)
		{
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            // The ticket-kind manager is created only to turn the status code into
                            // a message at the end.
                            ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
                            dbBusiness.BeginTransaction();
                            // UpdateLst is run as one command text, before any record update. Its
                            // effects therefore stand within the same transaction when the record
                            // updates follow.
                            dbBusiness.ExecuteNonQuery(UpdateLst);
                            tShopCountRecordManager tShopCountRecordManager = new tShopCountRecordManager(dbBusiness, userInfo);
                            // Each record is updated through tShopCountRecordManager, which is
                            // bound to the same business helper, so the updates join the open
                            // transaction.
                            for (int i=0;i< 账户分账.Count;i++)
                            {
                                tShopCountRecordManager.Update(账户分账[i]);

                            }

                            dbBusiness.CommitTransaction();
                            // The status fields are set only after the commit succeeds, so a
                            // failure leaves statusCode empty and the method throws.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes both the SQL text and any record updates. The
                            // exception is rethrown without being recorded.
                            dbBusiness.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
            return returnValue;
        }
        #endregion
        #region 添加分账配置
        /// <summary>
        /// Runs each SQL text in UpdateLst in list order and then inserts every
        /// tShopCountSetEntity, all in one transaction. The status is filled after the commit, and
        /// the return value is always an empty string.
        /// </summary>
        public string Add分账配置(BaseUserInfo userInfo,List<tShopCountSetEntity> tShopCountSetEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage)
        {
            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
                            dbBusiness.BeginTransaction();
                            
                            // Statements run one at a time, in list order. An empty list runs
                            // none, and a null list throws before any insert.
                            for (int i = 0; i < UpdateLst.Count; i++)
                            {
                                dbBusiness.ExecuteNonQuery(UpdateLst[i]);
                            }

                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(dbBusiness, userInfo);
                            for (int i = 0; i < tShopCountSetEntityLst.Count; i++)
                            {
                                // Entities are inserted as given, with no key stamped on them in
                                // this method.
                                tShopCountSetManager.AddEntity(tShopCountSetEntityLst[i]);
                            }
                            dbBusiness.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            dbBusiness.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
            return returnValue;
        }
        #endregion
        #region public string AddNew(DotNet.Utilities.BaseUserInfo userInfo, ticketkindEntity entity, List<sightareadetailEntity> sightareadetailEntityLst, List<CardTypePriceEntity> CardTypePriceEntityLst, List<CardTypeDiscountEntity> CardTypeDiscountEntityLst, List<tTicketControlRoleEntity> tTicketControlRoleEntityLst, List<ticketkindspeEntity> ticketkindspeEntityLst, List<tShopSplitRulesEntity> tShopSplitRulesEntityLst, List<tShopCountSetEntity> tShopCountSetEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage)
        /// <summary>
        /// Creates one ticket kind and its child rows in one transaction. It picks the next Code
        /// and SortCode, inserts the kind, stamps the new key on every child entity and inserts
        /// them, and runs the caller's SQL texts along the way. Returns the new kind's key.
        /// </summary>
        public string AddNew(BaseUserInfo userInfo, ticketkindEntity entity, List<sightareadetailEntity> sightareadetailEntityLst, List<CardTypePriceEntity> CardTypePriceEntityLst, List<CardTypeDiscountEntity> CardTypeDiscountEntityLst, List<tTicketControlRoleEntity> tTicketControlRoleEntityLst, List<ticketkindspeEntity> ticketkindspeEntityLst, List<tShopSplitRulesEntity> tShopSplitRulesEntityLst, List<tShopCountSetEntity> tShopCountSetEntityLst, List<string> UpdateLst,  out string statusCode, out string statusMessage)
		{
			string returnValue = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);

                            // Default values, kept when the query below returns no rows.
                            string code = "1";
                            string sortCode = "1";
                            // Reads the next free Code and SortCode as the maximum plus one, with
                            // nulls counted as 0. If the highest Code is 41 and the highest
                            // SortCode is 7, the row is (42, 8); an empty table gives (1, 1). The
                            // query runs before BeginTransaction.
                            System.Data.DataTable dtCodeAndSortCode = dbBusiness.Fill("select isnull(MAX(isnull(code,0)),0)+1 , isnull(MAX(isnull(SortCode,0)),0)+1    from   ticket_kind ");
                            if (dtCodeAndSortCode!=null && dtCodeAndSortCode.Rows.Count>0)
                            {
                                code = dtCodeAndSortCode.Rows[0][0].ToString();
                                sortCode = dtCodeAndSortCode.Rows[0][1].ToString();
                            }
							dbBusiness.BeginTransaction();
                            // A Code of null or 0 counts as unset and is replaced with the
                            // computed next Code; any other Code from the caller is kept. SortCode
                            // is always overwritten.
                            if (entity.Code == null || (entity.Code != null && entity.Code.ToString() == "0"))
                            {
                                entity.Code = ConvertUtil.ToInt32(code);
                            }
                            entity.SortCode = ConvertUtil.ToInt32(sortCode);
                               // The key returned by AddEntity is converted with
                               // ConvertUtil.ToInt32 for each child row below, so all children
                               // point at this new kind.
                               returnValue = manager.AddEntity(entity);
							// This is the only list checked for null. Every other list parameter
							// must be non-null, because its Count is read directly, and a null
							// list throws and rolls back the whole call.
							if (tShopSplitRulesEntityLst != null && tShopSplitRulesEntityLst.Count>0)
							{
								tShopSplitRulesManager tShopSplitRulesManager = new tShopSplitRulesManager(dbBusiness, userInfo);
                                for (int i = 0; i < tShopSplitRulesEntityLst.Count; i++)
                                {
                                    tShopSplitRulesEntityLst[i].Kindno = ConvertUtil.ToInt32(returnValue);
                                    tShopSplitRulesManager.AddEntity(tShopSplitRulesEntityLst[i]);
                                }
                            }

							// The caller's SQL runs after the kind and its split rules are
							// inserted and before the other children, inside the same transaction.
							for (int i = 0; i < UpdateLst.Count; i++)
							{
								dbBusiness.ExecuteNonQuery(UpdateLst[i]);
							}

                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(dbBusiness, userInfo);
                            for (int i=0;i< tShopCountSetEntityLst.Count;i++)
                            {
                                // Count settings get the new key in KindNO before each insert.
                                tShopCountSetEntityLst[i].KindNO = ConvertUtil.ToInt32(returnValue);
                                tShopCountSetManager.AddEntity(tShopCountSetEntityLst[i]);
                            }

							//游览路线
							sightareadetailManager sightareadetailManager = new sightareadetailManager(dbBusiness, userInfo);
							for (int i = 0; i < sightareadetailEntityLst.Count; i++)
							{
								// The foreign-key property is spelled differently on each child
								// type (Kind_No, Kindno, KindNo, Kind_no, KindNO), and each loop
								// sets the spelling its entity exposes.
								sightareadetailEntityLst[i].Kind_No = ConvertUtil.ToInt32(returnValue);
								sightareadetailManager.AddEntity(sightareadetailEntityLst[i]);
							}
							//价格设置
							CardTypePriceManager CardTypePriceManager = new CardTypePriceManager(dbBusiness, userInfo);
							for (int i = 0; i < CardTypePriceEntityLst.Count; i++)
							{
								CardTypePriceEntityLst[i].Kindno = ConvertUtil.ToInt32(returnValue);
								CardTypePriceManager.AddEntity(CardTypePriceEntityLst[i]);
							}
							//优惠
							CardTypeDiscountManager CardTypeDiscountManager = new CardTypeDiscountManager(dbBusiness, userInfo);
							for (int i = 0; i < CardTypeDiscountEntityLst.Count; i++)
							{
								CardTypeDiscountEntityLst[i].Kindno = ConvertUtil.ToInt32(returnValue);
								CardTypeDiscountManager.AddEntity(CardTypeDiscountEntityLst[i]);
							}
							//控制规则
							tTicketControlRoleManager tTicketControlRoleManager = new tTicketControlRoleManager(dbBusiness, userInfo);
							for (int i = 0; i < tTicketControlRoleEntityLst.Count; i++)
							{
								tTicketControlRoleEntityLst[i].KindNo = ConvertUtil.ToInt32(returnValue);
								tTicketControlRoleManager.AddEntity(tTicketControlRoleEntityLst[i]);
							}
							//属性
							ticketkindspeManager ticketkindspeManager = new ticketkindspeManager(dbBusiness, userInfo);
							for (int i = 0; i < ticketkindspeEntityLst.Count; i++)
							{
								ticketkindspeEntityLst[i].Kind_no = ConvertUtil.ToInt32(returnValue);
								ticketkindspeManager.AddEntity(ticketkindspeEntityLst[i]);
							}
							// A single commit comes after all children are in place, and the
							// status is filled only after it succeeds.
							dbBusiness.CommitTransaction();
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
						}
						catch (Exception ex)
						{
							// The rollback removes the kind and any children inserted so far, so
							// no partial kind is left behind.
							dbBusiness.RollbackTransaction();
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}
			return returnValue;
		}
		#endregion

		#region public string Add(DotNet.Utilities.BaseUserInfo userInfo, ticketkindEntity entity, List<ticketkindShopEntity> ticketkindShopEntityLst, List<ticketkindShopStockEntity> 商品库存更新Lst, List<ticketkindShopStockEntity> 商品库存新增Lst, List<tShopCountSetEntity> tShopCountSetEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage)
		/// <summary>
		/// Creates a ticket kind with the same Code and SortCode numbering as AddNew. It then links
		/// ticketkindShop rows, stock rows and count settings to the new key and runs the caller's
		/// SQL texts, all in one transaction.
		/// </summary>
		public string Add(BaseUserInfo userInfo, ticketkindEntity entity, List<ticketkindShopEntity> ticketkindShopEntityLst, List<ticketkindShopStockEntity> 商品库存更新Lst, List<ticketkindShopStockEntity> 商品库存新增Lst, List<tShopCountSetEntity> tShopCountSetEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage)
		{
			string returnValue = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);

                            string code = "1";
                            string sortCode = "1";
                            // The same max-plus-one query as AddNew, run before the transaction
                            // opens.
                            System.Data.DataTable dtCodeAndSortCode = dbBusiness.Fill("select isnull(MAX(isnull(code,0)),0)+1 , isnull(MAX(isnull(SortCode,0)),0)+1    from   ticket_kind ");
                            if (dtCodeAndSortCode != null && dtCodeAndSortCode.Rows.Count > 0)
                            {
                                code = dtCodeAndSortCode.Rows[0][0].ToString();
                                sortCode = dtCodeAndSortCode.Rows[0][1].ToString();
                            }
                            dbBusiness.BeginTransaction();
                            if (entity.Code == null || (entity.Code != null && entity.Code.ToString() == "0"))
                            {
                                entity.Code = ConvertUtil.ToInt32(code);
                            }
                            entity.SortCode = ConvertUtil.ToInt32(sortCode);
                            returnValue = manager.AddEntity(entity);

							ticketkindShopManager ticketkindShopManager = new ticketkindShopManager(dbBusiness, userInfo);
							for (int i = 0; i < ticketkindShopEntityLst.Count; i++)
							{
								ticketkindShopEntityLst[i].Kindno = ConvertUtil.ToInt32(returnValue);
                                // A shop entity with a null or 0 Id is new and gets inserted. Any
                                // other Id updates the existing shop row, which is re-pointed at
                                // the new kind through the Kindno set just above.
                                if (ticketkindShopEntityLst[i].Id == null || (ticketkindShopEntityLst[i].Id != null && ticketkindShopEntityLst[i].Id.ToString() == "0"))
                                {
                                    ticketkindShopManager.AddEntity(ticketkindShopEntityLst[i]);
                                }
                                else
                                {
                                    ticketkindShopManager.Update(ticketkindShopEntityLst[i]);
                                }
							}



							ticketkindShopStockManager ticketkindShopStockManager = new ticketkindShopStockManager(dbBusiness, userInfo);
							// Stock entries come in two lists: rows in 商品库存更新Lst are updated and
							// rows in 商品库存新增Lst are inserted, and both are stamped with the new
							// key first.
							for (int i = 0; i < 商品库存更新Lst.Count; i++)
							{
								商品库存更新Lst[i].Kindno = ConvertUtil.ToInt32(returnValue);
								ticketkindShopStockManager.Update(商品库存更新Lst[i]);
							}
							for (int i = 0; i < 商品库存新增Lst.Count; i++)
							{
								商品库存新增Lst[i].Kindno = ConvertUtil.ToInt32(returnValue);
								ticketkindShopStockManager.AddEntity(商品库存新增Lst[i]);
							}
							// The caller's SQL texts run after the shop and stock rows and before
							// the count settings.
							for (int i = 0; i < UpdateLst.Count; i++)
							{
								dbBusiness.ExecuteNonQuery(UpdateLst[i]);
							}

                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(dbBusiness, userInfo);
                            for (int i = 0; i < tShopCountSetEntityLst.Count; i++)
                            {
                                tShopCountSetEntityLst[i].KindNO = ConvertUtil.ToInt32(returnValue);
                                tShopCountSetManager.AddEntity(tShopCountSetEntityLst[i]);
                            }
                            // Everything above commits together, and the status is set only
                            // afterwards.
                            dbBusiness.CommitTransaction();
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
						}
						catch (Exception ex)
						{
							dbBusiness.RollbackTransaction();
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}
			return returnValue;
		}
		#endregion

		#region public string Add(DotNet.Utilities.BaseUserInfo userInfo, List<零售商品导入> 零售商品导入Lst, out string statusCode, out string statusMessage)
		/// <summary>
		/// Imports the items in 零售商品导入Lst in one transaction. An item whose ticket kind has no Id
		/// gets a new kind row, with locally advanced Code and SortCode numbers, plus shop and
		/// stock rows keyed to it. An item with an Id only gets new shop and stock rows.
		/// </summary>
		public string Add(BaseUserInfo userInfo, List<零售商品导入> 零售商品导入Lst, out string statusCode, out string statusMessage)
		{
			string returnValue = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
                            string code = "1";
                            string sortCode = "1";
                            // Read once, before the loop. The loop then hands out consecutive
                            // numbers itself instead of querying again.
                            System.Data.DataTable dtCodeAndSortCode = dbBusiness.Fill("select isnull(MAX(isnull(code,0)),0)+1 , isnull(MAX(isnull(SortCode,0)),0)+1    from   ticket_kind ");
                            if (dtCodeAndSortCode != null && dtCodeAndSortCode.Rows.Count > 0)
                            {
                                code = dtCodeAndSortCode.Rows[0][0].ToString();
                                sortCode = dtCodeAndSortCode.Rows[0][1].ToString();
                            }
                            dbBusiness.BeginTransaction();
                            ticketkindShopManager ticketkindShopManager = new ticketkindShopManager(dbBusiness, userInfo);
                            ticketkindShopStockManager ticketkindShopStockManager = new ticketkindShopStockManager(dbBusiness, userInfo);
                            foreach (零售商品导入 item in 零售商品导入Lst)
                            {
                                if (item.ticketkindEntity.Id==null)
                                {
                                    // Each new item uses up one Code number even if it keeps its
                                    // own Code. Starting from 42, the first new item gets 42 (or
                                    // keeps its own Code) and the counter moves to 43, the next
                                    // gets 43, and so on.
                                    int NewCode = ConvertUtil.ToInt32(code);
                                    code = (NewCode + 1).ToString();
                                    if (item.ticketkindEntity.Code == null || (item.ticketkindEntity.Code != null && item.ticketkindEntity.Code.ToString() == "0"))
                                    {
                                        item.ticketkindEntity.Code = NewCode; 
                                    }
                                    // SortCode is assigned and advanced the same way: 8 for the
                                    // first new item, 9 for the next.
                                    item.ticketkindEntity.SortCode = ConvertUtil.ToInt32(sortCode);
                                    sortCode = (item.ticketkindEntity.SortCode + 1).ToString();
                                    // returnValue ends up as the key of the last newly created
                                    // kind, or stays empty if every item already had an Id.
                                    returnValue = manager.AddEntity(item.ticketkindEntity);
                                    // The shop and stock rows of a new item are stamped with the
                                    // key just created before they are inserted.
                                    item.ticketkindShopEntity.Kindno = ConvertUtil.ToInt32(returnValue);
                                    ticketkindShopManager.AddEntity(item.ticketkindShopEntity);
                                    item.ticketkindShopStockEntity.Kindno = ConvertUtil.ToInt32(returnValue);
                                    ticketkindShopStockManager.AddEntity(item.ticketkindShopStockEntity);
                                }
                                else
                                {
                                    // Existing kinds are not updated. Their shop and stock rows
                                    // are inserted with whatever Kindno the caller already set on
                                    // them.
                                    ticketkindShopManager.AddEntity(item.ticketkindShopEntity);
                                    ticketkindShopStockManager.AddEntity(item.ticketkindShopStockEntity);
                                }

                            }

                            dbBusiness.CommitTransaction();
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
						}
						catch (Exception ex)
						{
							dbBusiness.RollbackTransaction();
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}
			return returnValue;
		}
        #endregion
        #region public string Add(DotNet.Utilities.BaseUserInfo userInfo, ticketkindEntity entity,List<RoomTypeSpecialPriceEntity> RoomTypeSpecialPriceEntityLst, out string statusCode, out string statusMessage)
        /// <summary>
        /// Creates a ticket kind with the same Code and SortCode numbering as AddNew, then inserts
        /// its RoomTypeSpecialPrice rows, each tagged with the new key, in one transaction.
        /// </summary>
        public string Add(BaseUserInfo userInfo, ticketkindEntity entity, List<RoomTypeSpecialPriceEntity> RoomTypeSpecialPriceEntityLst, out string statusCode, out string statusMessage)
		{
			string returnValue = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);

                            string code = "1";
                            string sortCode = "1";
                            System.Data.DataTable dtCodeAndSortCode = dbBusiness.Fill("select isnull(MAX(isnull(code,0)),0)+1 , isnull(MAX(isnull(SortCode,0)),0)+1    from   ticket_kind ");
                            if (dtCodeAndSortCode != null && dtCodeAndSortCode.Rows.Count > 0)
                            {
                                code = dtCodeAndSortCode.Rows[0][0].ToString();
                                sortCode = dtCodeAndSortCode.Rows[0][1].ToString();
                            }
							dbBusiness.BeginTransaction();
                            if (entity.Code == null || (entity.Code != null && entity.Code.ToString() == "0"))
                            {
                                entity.Code = ConvertUtil.ToInt32(code);
                            }
                            entity.SortCode = ConvertUtil.ToInt32(sortCode);

							returnValue = manager.AddEntity(entity);

							RoomTypeSpecialPriceManager RoomTypeSpecialPriceManager = new RoomTypeSpecialPriceManager(dbBusiness, userInfo);
							for (int i = 0; i < RoomTypeSpecialPriceEntityLst.Count; i++)
							{
								// RoomTypeID takes the key string as it was returned, with no
								// integer conversion, unlike the Kindno fields elsewhere.
								RoomTypeSpecialPriceEntityLst[i].RoomTypeID = returnValue;
								RoomTypeSpecialPriceManager.AddEntity(RoomTypeSpecialPriceEntityLst[i]);
							}
                            dbBusiness.CommitTransaction();
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
						}
						catch (Exception ex)
						{
							dbBusiness.RollbackTransaction();
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}
			return returnValue;
        }
        #endregion

        #region public string Update(DotNet.Utilities.BaseUserInfo userInfo, ticketkindEntity entity, List<RoomTypeSpecialPriceEntity> RoomTypeSpecialPriceEntityLst, out string statusCode, out string statusMessage)
        /// <summary>
        /// Replaces a kind's RoomTypeSpecialPrice rows in one transaction. Rows with this
        /// RoomTypeID are deleted, the kind is updated, and the given list is inserted again.
        /// Returns an empty string.
        /// </summary>
        public string Update(BaseUserInfo userInfo, ticketkindEntity entity, List<RoomTypeSpecialPriceEntity> RoomTypeSpecialPriceEntityLst, out string statusCode, out string statusMessage)
        {
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                         try
                        {
                            dbBusiness.Open(BusinessDbConnection);

                            ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
                            dbBusiness.BeginTransaction();
                            // Deleting first makes the list below the complete set, so an empty
                            // list leaves the kind with no RoomTypeSpecialPrice rows.
                            manager.ExecuteNonQuery("delete from RoomTypeSpecialPrice where RoomTypeID="+ entity.Id);
                            manager.Update(entity);
                            RoomTypeSpecialPriceManager RoomTypeSpecialPriceManager = new RoomTypeSpecialPriceManager(dbBusiness, userInfo);
                            for (int i = 0; i < RoomTypeSpecialPriceEntityLst.Count; i++)
                            {
                                // Each new row is tagged with the kind's existing Id as a string.
                                RoomTypeSpecialPriceEntityLst[i].RoomTypeID = entity.Id.ToString();
                                RoomTypeSpecialPriceManager.AddEntity(RoomTypeSpecialPriceEntityLst[i]);
                            }
                            dbBusiness.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            dbBusiness.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
            return returnValue;
        }
        #endregion

        #region public string Add(DotNet.Utilities.BaseUserInfo userInfo, ticketkindEntity entity, TimeCountPayEntity TimeCountPayEntity, out string statusCode, out string statusMessage)
        /// <summary>
        /// Creates a TimeCountPay record first and stores its key in the ticket kind's PostArea_no
        /// before inserting the kind, so both rows are created, or rolled back, together.
        /// </summary>
        public string Add(BaseUserInfo userInfo, ticketkindEntity entity, TimeCountPayEntity TimeCountPayEntity, out string statusCode, out string statusMessage)
		{
			string returnValue = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);
                            string code = "1";
                            string sortCode = "1";
                            // The same max-plus-one query for Code and SortCode as in the other
                            // Add overloads, run before the transaction.
                            System.Data.DataTable dtCodeAndSortCode = dbBusiness.Fill("select isnull(MAX(isnull(code,0)),0)+1 , isnull(MAX(isnull(SortCode,0)),0)+1    from   ticket_kind ");
                            if (dtCodeAndSortCode != null && dtCodeAndSortCode.Rows.Count > 0)
                            {
                                code = dtCodeAndSortCode.Rows[0][0].ToString();
                                sortCode = dtCodeAndSortCode.Rows[0][1].ToString();
                            }
                            dbBusiness.BeginTransaction();
							ticketkindManager ticketkindManager = new ticketkindManager(dbBusiness, userInfo);
							TimeCountPayManager TimeCountPayManager = new TimeCountPayManager(dbBusiness, userInfo);
							// This insert has to come before the kind insert, because the kind
							// carries the key returned here.
							string TimeCountPayID = TimeCountPayManager.AddEntity(TimeCountPayEntity);
							entity.PostArea_no = TimeCountPayID;
							int Newcode = ConvertUtil.ToInt32(code);
                            // The same rule as elsewhere: a null or 0 Code takes the computed
                            // value, and SortCode is always replaced.
                            if (entity.Code == null || (entity.Code != null && entity.Code.ToString() == "0"))
                            {
                                entity.Code = Newcode;
                            }
                            entity.SortCode = ConvertUtil.ToInt32(sortCode);
                            returnValue = ticketkindManager.AddEntity(entity);
                            dbBusiness.CommitTransaction();
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = ticketkindManager.GetStateMessage(statusCode);
						}
						catch (Exception ex)
						{
							dbBusiness.RollbackTransaction();
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}
			return returnValue;
		}
		#endregion

		#region public string Update(DotNet.Utilities.BaseUserInfo userInfo, ticketkindEntity entity, List<ticketkindShopEntity> ticketkindShopEntityLst, List<ticketkindShopStockEntity> 商品库存更新Lst, List<ticketkindShopStockEntity> 商品库存新增Lst, List<tShopCountSetEntity> tShopCountSetEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage)
		/// <summary>
		/// Updates a kind and its related rows in the same steps as the Add overload with
		/// ticketkindShop rows, but uses the existing entity.Id instead of a new key, and returns
		/// an empty string.
		/// </summary>
		public string Update(BaseUserInfo userInfo, ticketkindEntity entity, List<ticketkindShopEntity> ticketkindShopEntityLst, List<ticketkindShopStockEntity> 商品库存更新Lst, List<ticketkindShopStockEntity> 商品库存新增Lst, List<tShopCountSetEntity> tShopCountSetEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage)
		{
			string returnValue = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);
							
							dbBusiness.BeginTransaction();

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							manager.Update(entity);
							ticketkindShopManager ticketkindShopManager = new ticketkindShopManager(dbBusiness, userInfo);
							for (int i = 0; i < ticketkindShopEntityLst.Count; i++)
							{
								// entity.Id is assigned directly here, whereas the Add overload
								// converts a returned string.
								ticketkindShopEntityLst[i].Kindno = entity.Id;
                                // A null or 0 Id means a new shop row to insert; any other Id
                                // updates that row in place.
                                if (ticketkindShopEntityLst[i].Id == null || (ticketkindShopEntityLst[i].Id != null && ticketkindShopEntityLst[i].Id.ToString() == "0"))
                                {
                                    ticketkindShopManager.AddEntity(ticketkindShopEntityLst[i]);
                                }
                                else
                                {
                                    ticketkindShopManager.Update(ticketkindShopEntityLst[i]);
                                }
							}



							ticketkindShopStockManager ticketkindShopStockManager = new ticketkindShopStockManager(dbBusiness, userInfo);
							for (int i = 0; i < 商品库存更新Lst.Count; i++)
							{
								商品库存更新Lst[i].Kindno = entity.Id;
								ticketkindShopStockManager.Update(商品库存更新Lst[i]);
							}
							for (int i = 0; i < 商品库存新增Lst.Count; i++)
							{
								商品库存新增Lst[i].Kindno =entity.Id;
								ticketkindShopStockManager.AddEntity(商品库存新增Lst[i]);
							}
							for (int i = 0; i < UpdateLst.Count; i++)
							{
								dbBusiness.ExecuteNonQuery(UpdateLst[i]);
							}

                            // Count settings are only inserted here, never updated or removed, so
                            // each call adds the given entries next to any already stored.
                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(dbBusiness, userInfo);
                            for (int i = 0; i < tShopCountSetEntityLst.Count; i++)
                            {
                                tShopCountSetEntityLst[i].KindNO = entity.Id;
                                tShopCountSetManager.AddEntity(tShopCountSetEntityLst[i]);
                            }
                            dbBusiness.CommitTransaction();
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
						}
						catch (Exception ex)
						{
							dbBusiness.RollbackTransaction();
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}
			return returnValue;
		}
		#endregion

		#region public string Update(DotNet.Utilities.BaseUserInfo userInfo, ticketkindEntity entity, TimeCountPayEntity TimeCountPayEntity, out string statusCode, out string statusMessage)
		/// <summary>
		/// Updates the ticket kind and its TimeCountPay record together in one transaction and
		/// returns an empty string.
		/// </summary>
		public string Update(BaseUserInfo userInfo, ticketkindEntity entity, TimeCountPayEntity TimeCountPayEntity, out string statusCode, out string statusMessage)
		{
			string returnValue = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							dbBusiness.BeginTransaction();

							ticketkindManager ticketkindManager = new ticketkindManager(dbBusiness, userInfo);
							
							ticketkindManager.Update(entity);

							TimeCountPayManager TimeCountPayManager = new TimeCountPayManager(dbBusiness, userInfo);
							// The TimeCountPay entity is updated as given. Its key is not taken
							// from or written to the kind here.
							TimeCountPayManager.Update(TimeCountPayEntity);
							dbBusiness.CommitTransaction();
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = ticketkindManager.GetStateMessage(statusCode);
						}
						catch (Exception ex)
						{
							dbBusiness.RollbackTransaction();
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}
			return returnValue;
		}
		#endregion

		#region public string UpdateNew(DotNet.Utilities.BaseUserInfo userInfo, ticketkindEntity entity, List<sightareadetailEntity> sightareadetailEntityLst, List<CardTypePriceEntity> CardTypePriceEntityLst, List<CardTypeDiscountEntity> CardTypeDiscountEntityLst, List<tTicketControlRoleEntity> tTicketControlRoleEntityLst, List<ticketkindspeEntity> ticketkindspeEntityLst, List<tShopSplitRulesEntity> tShopSplitRulesEntityLst, List<tShopCountSetEntity> tShopCountSetEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage)
		/// <summary>
		/// Rewrites a kind's settings by update and replace. The kind row is updated, rows for it
		/// in six child tables are deleted by kind key, and the given lists are inserted again,
		/// with the caller's SQL texts and new count settings added in between. Everything runs in
		/// one transaction, and the return value is an empty string.
		/// </summary>
		public string UpdateNew(BaseUserInfo userInfo, ticketkindEntity entity, List<sightareadetailEntity> sightareadetailEntityLst, List<CardTypePriceEntity> CardTypePriceEntityLst, List<CardTypeDiscountEntity> CardTypeDiscountEntityLst, List<tTicketControlRoleEntity> tTicketControlRoleEntityLst, List<ticketkindspeEntity> ticketkindspeEntityLst, List<tShopSplitRulesEntity> tShopSplitRulesEntityLst, List<tShopCountSetEntity> tShopCountSetEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage)
		{
			string returnValue = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							dbBusiness.BeginTransaction();

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);

							manager.Update(entity);
							// The tShopSplitRules, CardTypePrice, sightarea_detail,
							// CardTypeDiscount, tTicketControlRole and ticket_kindspe rows for
							// this kind are cleared before being inserted again, so each list must
							// hold the full set wanted. Count settings are not cleared and are
							// only inserted.
							dbBusiness.ExecuteNonQuery("delete from t_ShopSplitRules where   kindno =" + entity.Id );
							dbBusiness.ExecuteNonQuery("delete from CardTypePrice where Kindno="+entity.Id.ToString());
							dbBusiness.ExecuteNonQuery("delete from sightarea_detail where Kind_No=" + entity.Id.ToString());
							dbBusiness.ExecuteNonQuery("delete from CardTypeDiscount where Kindno=" + entity.Id.ToString());
							dbBusiness.ExecuteNonQuery("delete from tTicketControlRole where Kindno=" + entity.Id.ToString());
							dbBusiness.ExecuteNonQuery("delete from ticket_kindspe where kind_no=" + entity.Id.ToString());

                            //游览路线
                            sightareadetailManager sightareadetailManager = new sightareadetailManager(dbBusiness, userInfo);
							for (int i = 0; i < sightareadetailEntityLst.Count; i++)
							{
								// The key is converted through its string form to an int for each
								// child entity.
								sightareadetailEntityLst[i].Kind_No = ConvertUtil.ToInt32(entity.Id.ToString());
								sightareadetailManager.AddEntity(sightareadetailEntityLst[i]);
							}
                            //价格设置
                            CardTypePriceManager CardTypePriceManager = new CardTypePriceManager(dbBusiness, userInfo);
							for (int i = 0; i < CardTypePriceEntityLst.Count; i++)
							{
								CardTypePriceEntityLst[i].Kindno = ConvertUtil.ToInt32(entity.Id.ToString());
								CardTypePriceManager.AddEntity(CardTypePriceEntityLst[i]);
							}
							// The caller's SQL runs after the route details and prices are
							// inserted again, and before the count settings, discounts, control
							// rules, properties and split rules.
							for (int i = 0; i < UpdateLst.Count; i++)
							{
								dbBusiness.ExecuteNonQuery(UpdateLst[i]);
							}

                            tShopCountSetManager tShopCountSetManager = new tShopCountSetManager(dbBusiness, userInfo);
                            for (int i = 0; i < tShopCountSetEntityLst.Count; i++)
                            {
                                tShopCountSetEntityLst[i].KindNO = entity.Id;
                                tShopCountSetManager.AddEntity(tShopCountSetEntityLst[i]);
                            }

							//优惠
							CardTypeDiscountManager CardTypeDiscountManager = new CardTypeDiscountManager(dbBusiness, userInfo);
							for (int i = 0; i < CardTypeDiscountEntityLst.Count; i++)
							{
								CardTypeDiscountEntityLst[i].Kindno = ConvertUtil.ToInt32(entity.Id.ToString());
								CardTypeDiscountManager.AddEntity(CardTypeDiscountEntityLst[i]);
							}
							//控制规则
							tTicketControlRoleManager tTicketControlRoleManager = new tTicketControlRoleManager(dbBusiness, userInfo);
							for (int i = 0; i < tTicketControlRoleEntityLst.Count; i++)
							{
								tTicketControlRoleEntityLst[i].KindNo = ConvertUtil.ToInt32(entity.Id.ToString());
								tTicketControlRoleManager.AddEntity(tTicketControlRoleEntityLst[i]);
							}
							//属性
							ticketkindspeManager ticketkindspeManager = new ticketkindspeManager(dbBusiness, userInfo);
							for (int i = 0; i < ticketkindspeEntityLst.Count; i++)
							{
								ticketkindspeEntityLst[i].Kind_no = ConvertUtil.ToInt32(entity.Id.ToString());
								ticketkindspeManager.AddEntity(ticketkindspeEntityLst[i]);
							}					
							// A null or empty split-rule list leaves the kind with no split rules,
							// since they were deleted above.
							if (tShopSplitRulesEntityLst != null && tShopSplitRulesEntityLst.Count>0)
							{
								tShopSplitRulesManager tShopSplitRulesManager = new tShopSplitRulesManager(dbBusiness, userInfo);
                                for (int i = 0; i < tShopSplitRulesEntityLst.Count; i++)
                                {
                                    tShopSplitRulesEntityLst[i].Kindno = ConvertUtil.ToInt32(entity.Id.ToString());
                                    tShopSplitRulesManager.AddEntity(tShopSplitRulesEntityLst[i]);
                                }
                            }
							dbBusiness.CommitTransaction();
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
						}
						catch (Exception ex)
						{
							dbBusiness.RollbackTransaction();
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}
			return returnValue;
		}
		#endregion

		#region public string 新增餐饮商品(BaseUserInfo userInfo, ticketkindEntity entity, List<ticketkindShopEntity> ticketkindShopEntityAddLst, List<TicketGuiGeEntity> TicketGuiGeEntityLst, List<TicketGuiGeDetailEntity> TicketGuiGeDetailEntityLst, out string statusCode, out string statusMessage)
		/// <summary>
		/// Creates a ticket kind with the shared Code and SortCode numbering, then inserts its
		/// ticketkindShop, TicketGuiGe and TicketGuiGeDetail rows, each tagged with the new key, in
		/// one transaction. Returns the new key.
		/// </summary>
		public string 新增餐饮商品(BaseUserInfo userInfo, ticketkindEntity entity, List<ticketkindShopEntity> ticketkindShopEntityAddLst, List<TicketGuiGeEntity> TicketGuiGeEntityLst, List<TicketGuiGeDetailEntity> TicketGuiGeDetailEntityLst, out string statusCode, out string statusMessage)
		{
			string returnValue = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
                            string code = "1";
                            string sortCode = "1";
                            System.Data.DataTable dtCodeAndSortCode = dbBusiness.Fill("select isnull(MAX(isnull(code,0)),0)+1 , isnull(MAX(isnull(SortCode,0)),0)+1    from   ticket_kind ");
                            if (dtCodeAndSortCode != null && dtCodeAndSortCode.Rows.Count > 0)
                            {
                                code = dtCodeAndSortCode.Rows[0][0].ToString();
                                sortCode = dtCodeAndSortCode.Rows[0][1].ToString();
                            }
                            
							dbBusiness.BeginTransaction();
                            // The computed Code is used only when the caller's Code is null or 0.
                            int Newcode = ConvertUtil.ToInt32(code);
                            if (entity.Code == null || (entity.Code != null && entity.Code.ToString() == "0"))
                            {
                                entity.Code = Newcode;
                            }
                            entity.SortCode = ConvertUtil.ToInt32(sortCode);
                            returnValue = manager.AddEntity(entity);

							ticketkindShopManager ticketkindShopManager = new ticketkindShopManager(dbBusiness, userInfo);
							for (int i = 0; i < ticketkindShopEntityAddLst.Count; i++)
							{
								// All three child lists must be non-null, and each entry gets the
								// new key through Kindno before it is inserted.
								ticketkindShopEntityAddLst[i].Kindno = ConvertUtil.ToInt32(returnValue);
								ticketkindShopManager.AddEntity(ticketkindShopEntityAddLst[i]);
							}							

							TicketGuiGeManager TicketGuiGeManager = new TicketGuiGeManager(dbBusiness, userInfo);
							for (int i = 0; i < TicketGuiGeEntityLst.Count; i++)
							{
								TicketGuiGeEntityLst[i].Kindno = ConvertUtil.ToInt32(returnValue);
								TicketGuiGeManager.AddEntity(TicketGuiGeEntityLst[i]);
							}

							TicketGuiGeDetailManager TicketGuiGeDetailManager = new TicketGuiGeDetailManager(dbBusiness, userInfo);
							for (int i = 0; i < TicketGuiGeDetailEntityLst.Count; i++)
							{
								TicketGuiGeDetailEntityLst[i].Kindno = ConvertUtil.ToInt32(returnValue);
								TicketGuiGeDetailManager.AddEntity(TicketGuiGeDetailEntityLst[i]);
							}
							dbBusiness.CommitTransaction();
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
						}
						catch (Exception ex)
						{
							dbBusiness.RollbackTransaction();
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}
			return returnValue;
		}
		#endregion

		#region public string 编辑餐饮商品(BaseUserInfo userInfo, ticketkindEntity entity, List<ticketkindShopEntity> ticketkindShopEntityAddLst, List<TicketGuiGeEntity> TicketGuiGeEntityLst, List<TicketGuiGeDetailEntity> TicketGuiGeDetailEntityLst, out string statusCode, out string statusMessage)
		/// <summary>
		/// Edits a kind by clearing its TicketGuiGeDetail, TicketGuiGe and ticket_kind_Shop rows,
		/// updating the kind, and inserting the three lists again with entity.Id as the key, all in
		/// one transaction. Returns an empty string.
		/// </summary>
		public string 编辑餐饮商品(BaseUserInfo userInfo, ticketkindEntity entity, List<ticketkindShopEntity> ticketkindShopEntityAddLst, List<TicketGuiGeEntity> TicketGuiGeEntityLst, List<TicketGuiGeDetailEntity> TicketGuiGeDetailEntityLst, out string statusCode, out string statusMessage)
		{
			string returnValue = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbUser.Open(UserCenterDbConnection);

					using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbBusiness.Open(BusinessDbConnection);

							ticketkindManager manager = new ticketkindManager(dbBusiness, userInfo);
							dbBusiness.BeginTransaction();

							// TicketGuiGeDetail rows are deleted before TicketGuiGe rows, and
							// those before the shop rows. The inserts that follow rebuild the full
							// set from the lists.
							dbBusiness.ExecuteNonQuery("delete from TicketGuiGeDetail where Kindno=" + entity.Id.ToString());
							dbBusiness.ExecuteNonQuery("delete from TicketGuiGe where Kindno=" + entity.Id.ToString());
							dbBusiness.ExecuteNonQuery("delete from ticket_kind_Shop where Kindno=" + entity.Id.ToString());

							// This path calls UpdateEntity, whereas the other composite update
							// methods call Update.
							manager.UpdateEntity(entity);

							ticketkindShopManager ticketkindShopManager = new ticketkindShopManager(dbBusiness, userInfo);
							for (int i = 0; i < ticketkindShopEntityAddLst.Count; i++)
							{
								ticketkindShopEntityAddLst[i].Kindno = entity.Id;
								ticketkindShopManager.AddEntity(ticketkindShopEntityAddLst[i]);
							}
							


							TicketGuiGeManager TicketGuiGeManager = new TicketGuiGeManager(dbBusiness, userInfo);
							for (int i = 0; i < TicketGuiGeEntityLst.Count; i++)
							{
								TicketGuiGeEntityLst[i].Kindno = entity.Id;
								TicketGuiGeManager.AddEntity(TicketGuiGeEntityLst[i]);
							}

							TicketGuiGeDetailManager TicketGuiGeDetailManager = new TicketGuiGeDetailManager(dbBusiness, userInfo);
							for (int i = 0; i < TicketGuiGeDetailEntityLst.Count; i++)
							{
								TicketGuiGeDetailEntityLst[i].Kindno = entity.Id;
								TicketGuiGeDetailManager.AddEntity(TicketGuiGeDetailEntityLst[i]);
							}
							// One commit covers the deletes, the update and every insert, so a
							// failure restores the earlier rows.
							dbBusiness.CommitTransaction();
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
						}
						catch (Exception ex)
						{
							dbBusiness.RollbackTransaction();
							throw ex;
						}
						finally
						{
							dbBusiness.Close();
						}
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					dbUser.Close();
				}
			}
			return returnValue;
		}
		#endregion
	}
}
