/*
 * Each public method serves one kind of request on the download-record table through the same
 * nested pattern. It first opens a helper on the user-center database, which is used only for
 * audit rows and exception rows. It then opens a second helper on the business database, builds a
 * tFaceFingerInfoDownLoadManager on it (the paging method calls DbLogic instead), and returns what
 * that call returns. Every method except the last two brackets its work with StartDebug and
 * EndDebug and writes a LogUtil text line before either database is opened. The batch writes, the
 * two SetProperty overloads that match by column name, and the two task-linked methods at the end
 * wrap the business work in one transaction; audit rows go through the other helper and are not
 * part of it. The ServiceBehavior attribute returns exception details to service clients in
 * faults, and MarshalByRefObject lets an instance be used by reference across application domains.
 */
namespace DotNet.Business.OneCard
{
	/// tFaceFingerInfoDownLoad服务类
	[System.ServiceModel.ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class tFaceFingerInfoDownLoadService : System.MarshalByRefObject, ItFaceFingerInfoDownLoadService, ItFaceFingerInfoDownLoadServiceAuto
	{
		#region 私有变量

		/// <summary>
		/// Passed as the service name to every BaseLogManager entry and included in most LogUtil
		/// text lines, so audit rows written by this class can be picked out by this one value.
		/// </summary>
		private string serviceName = "tFaceFingerInfoDownLoad";
		/// <summary>
		/// Both connection strings are read from BaseSystemInfo when an instance is constructed, so
		/// an existing instance keeps the values that were current then. This one is used only to
		/// record audit entries and exceptions; no business data is read from it in this class.
		/// </summary>
		private readonly string UserCenterDbConnection = DotNet.Utilities.BaseSystemInfo.UserCenterDbConnection;
		/// <summary>
		/// Connection string for the database that holds the download records; every manager in
		/// this class, and the paging call, runs on a helper opened with it.
		/// </summary>
		private readonly string BusinessDbConnection = DotNet.Utilities.BaseSystemInfo.BusinessDbConnection;

		#endregion

		/// 获取数据表01
		/// 用户登录信息
		/// 查询的字段名
		/// 查询内容
		public System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// StartDebug returns an int that is handed back to EndDebug at the end. EndDebug is
			// reached only on a normal return, because every catch below rethrows.
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// Written before either database is opened. A null values array makes string.Join
			// throw here, so such a call fails before any audit or exception row can be written.
			// Unlike the other methods, this text line leaves out serviceName.
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
			System.Data.DataTable dtResult = new System.Data.DataTable(tFaceFingerInfoDownLoadEntity.TableName);
			// The user-center helper is opened first and closed last, and the business helper is
			// nested inside it. Exceptions from the business work can then still be logged through
			// a user-center connection that is open.
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					// The audit row is written before the business query runs, so it is recorded
					// even when the query then fails.
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// Rows whose fieldName value is in values are returned, as the log
							// text above shows, always ordered by the sort-code field. This
							// overload gives callers no choice of order.
							dtResult = tFaceFingerInfoDownLoadManager.GetDataTable(fieldName, values, tFaceFingerInfoDownLoadEntity.FieldSortCode);
							// The returned table is renamed to the entity's table name, so callers
							// see that name whatever name the manager gave the table.
							dtResult.TableName = tFaceFingerInfoDownLoadEntity.TableName;
						}
						catch (System.Exception ex)
						{
							// Exceptions from the business block are logged here first. The
							// rethrown exception then passes through the outer catch, which logs
							// it a second time through the same helper.
							BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							// The business connection is closed in finally on both success and
							// failure, and before the outer catch runs, so the two connections
							// close in the reverse order of opening.
							dbHelper.Close();
						}
					}
				}
				catch (System.Exception ex)
				{
					// This catch is reached by failures in opening the user-center helper,
					// failures in the audit write, and exceptions rethrown from the inner block.
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					// The audit connection is closed only after the inner helper has been
					// disposed. It stays open for every exception log the inner catch writes.
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return dtResult;
		}

		/// 获取数据表02
		/// 用户登录信息
		/// 返回字段，*为全部
		/// 查询条件，不含where关键字
		/// 排序，不含Order by 关键字
		public System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// selectField, whereSql and sort are logged as the caller passed them; a null one
			// shows as empty text, because string concatenation treats null as empty. The sort
			// shown is the value before the fallback on the next line.
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
			// A null or empty sort falls back to the sort-code field. For example, sort "" becomes
			// FieldSortCode, while sort "Id desc" passes through unchanged.
			if (string.IsNullOrEmpty(sort)) { sort = tFaceFingerInfoDownLoadEntity.FieldSortCode; }
			System.Data.DataTable dtResult = new System.Data.DataTable(tFaceFingerInfoDownLoadEntity.TableName);
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					// Each of the three GetDataTable overloads audits under its own label, and
					// that label is how their rows are told apart in the audit log.
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// selectField and whereSql reach the manager exactly as received; only
							// sort may have been changed above.
							dtResult = tFaceFingerInfoDownLoadManager.GetDataTable(selectField, whereSql, sort);
							dtResult.TableName = tFaceFingerInfoDownLoadEntity.TableName;
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return dtResult;
		}

		/// 获取数据表03
		/// 用户登录信息
		/// 查询条件键值对
		/// 返回字段，*为全部
		/// 排序，不含Order by 关键字
		public System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// ParametersToString renders the key/value list only for the text log. The list itself
			// goes to the manager unchanged.
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
			// Same fallback as in overload 02: only a null or empty sort is replaced by the
			// sort-code field.
			if (string.IsNullOrEmpty(sort)) { sort = tFaceFingerInfoDownLoadEntity.FieldSortCode; }
			System.Data.DataTable dtResult = new System.Data.DataTable(tFaceFingerInfoDownLoadEntity.TableName);
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// The manager takes its arguments in a different order from this
							// method's signature: selectField first, then the parameter list, then
							// sort.
							dtResult = tFaceFingerInfoDownLoadManager.GetDataTable(selectField, parameters, sort);
							dtResult.TableName = tFaceFingerInfoDownLoadEntity.TableName;
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return dtResult;
		}

		/// 分页获取数据表01
		/// 用户登录信息
		/// 返回字段，*为全部
		/// 查询条件，不含where关键字
		/// 排序，不含Order by 关键字
		/// 当前页
		/// 总记录数
		/// 页大小
		public System.Data.DataTable GetDataTableByPage(DotNet.Utilities.BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// No sort-code fallback is applied in this method. A null or empty sort is logged and
			// then passed to DbLogic as given.
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
			System.Data.DataTable dtResult = new System.Data.DataTable(tFaceFingerInfoDownLoadEntity.TableName);
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					// The audit row comes before the page query, as in the other read methods, so
					// it is written even if the query fails.
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// Paging bypasses the manager and calls DbLogic directly, passing the
							// entity table name and FieldId together with sort, page, filter and
							// group. recordCount is assigned by this call. If the call throws, the
							// exception propagates and no count reaches the caller.
							dtResult = DotNet.Utilities.DbLogic.GetDataTableByPage(dbHelper, out recordCount, tFaceFingerInfoDownLoadEntity.TableName, tFaceFingerInfoDownLoadEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							// The page table is renamed in the same way as the GetDataTable
							// results, so every table-returning method yields the same table name.
							dtResult.TableName = tFaceFingerInfoDownLoadEntity.TableName;
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return dtResult;
		}

		/// 获取实体01
		/// 用户登录信息
		/// 编号
		public tFaceFingerInfoDownLoadEntity GetEntity(DotNet.Utilities.BaseUserInfo userInfo, string id)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
			// Starts as null and is replaced by the manager's result. Whatever the manager returns
			// for an id it cannot find goes straight to the caller, with no check here.
			tFaceFingerInfoDownLoadEntity tFaceFingerInfoDownLoadEntity = null;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// The id string is passed to the manager as received; no trimming and
							// no null check happen in this method.
							tFaceFingerInfoDownLoadEntity = tFaceFingerInfoDownLoadManager.GetEntity(id);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return tFaceFingerInfoDownLoadEntity;
		}


		/// 按编号取实体
		/// 用户登录信息
		/// 编号
		public tFaceFingerInfoDownLoadEntity GetEntityByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
			tFaceFingerInfoDownLoadEntity tFaceFingerInfoDownLoadEntity = null;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// The lookup uses the code column rather than the key. The code value
							// is forwarded unchanged, and the manager's result, null or not, is
							// returned as is.
							tFaceFingerInfoDownLoadEntity = tFaceFingerInfoDownLoadManager.GetEntityByCode(code);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return tFaceFingerInfoDownLoadEntity;
		}

		/// GetIdByCode
		/// 用户登录信息
		public string GetIdByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
			string result;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// Builds the single condition FieldCode = code and asks for the
							// FieldId column as text. For example, code "A01" yields the Id of the
							// row whose code is A01, as a string.
							result = tFaceFingerInfoDownLoadManager.GetProperty(new System.Collections.Generic.KeyValuePair<string, object>(tFaceFingerInfoDownLoadEntity.FieldCode, code), tFaceFingerInfoDownLoadEntity.FieldId);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// GetNameByCode
		/// 用户登录信息
		public string GetNameByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
			string result;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// Same shape as GetIdByCode, but the target is FieldName; the
							// condition is still on the code column.
							result = tFaceFingerInfoDownLoadManager.GetProperty(new System.Collections.Generic.KeyValuePair<string, object>(tFaceFingerInfoDownLoadEntity.FieldCode, code), tFaceFingerInfoDownLoadEntity.FieldName);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// GetNameById
		/// 用户登录信息
		public string GetNameById(DotNet.Utilities.BaseUserInfo userInfo, string Id)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
			string result;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// The condition here is on FieldId, using the Id parameter, and the
							// name column is read. This is the inverse direction of GetIdByCode.
							result = tFaceFingerInfoDownLoadManager.GetProperty(new System.Collections.Generic.KeyValuePair<string, object>(tFaceFingerInfoDownLoadEntity.FieldId, Id), tFaceFingerInfoDownLoadEntity.FieldName);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 获取属性01
		/// 用户登录信息
		/// 编号
		/// 获取数据列
		/// 数据值
		public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, string targetField)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
			string result;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// The row is selected by FieldId = id, and targetField is forwarded as
							// given, so callers choose which column comes back.
							result = tFaceFingerInfoDownLoadManager.GetProperty(new System.Collections.Generic.KeyValuePair<string, object>(tFaceFingerInfoDownLoadEntity.FieldId, id), targetField);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 获取属性02
		/// 用户登录信息
		/// 条件键值对
		/// 获取数据列
		/// 数据值
		public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, System.Collections.Generic.KeyValuePair<string, object> parameter, string targetField)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// parameter.Value.ToString() runs before any database work. A null Value therefore
			// throws NullReferenceException here, and no audit or exception row is written.
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			string result;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// The whole key/value pair is forwarded, so the condition column is
							// whatever Key the caller names.
							result = tFaceFingerInfoDownLoadManager.GetProperty(parameter, targetField);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 获取属性03
		/// 用户登录信息
		/// 条件键值对
		/// 获取数据列
		/// 数据值
		public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> parameters, string targetField)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			string result;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// The condition list and the target column are both forwarded
							// unchanged; the manager decides how the conditions combine into one
							// lookup.
							result = tFaceFingerInfoDownLoadManager.GetProperty(parameters, targetField);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 设置属性01
		/// 用户登录信息
		/// 编号
		/// 更新列键值对
		public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
			// Starts at zero and is replaced by the manager's count for this id. Nothing in this
			// method adds to it.
			int result = 0;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// The change description is built before SetProperty runs, so anything
							// it reads from the stored row reflects the values as they were before
							// this update.
							string updateLog = tFaceFingerInfoDownLoadManager.GetUpdateLog(id, parameters);
							// No transaction is opened in this method, so this single update
							// stands on its own.
							result = tFaceFingerInfoDownLoadManager.SetProperty(id, parameters);
							// The audit row is written only after SetProperty has returned. A
							// failed update therefore leaves exception rows but no update entry.
							BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 设置属性02
		/// 用户登录信息
		/// 条件键值对
		/// 更新列
		public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, System.Collections.Generic.KeyValuePair<string, object> whereParameter, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
			int result = 0;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// The where pair is first resolved to one id through GetProperty. The
							// update then runs by that id rather than by the original condition,
							// so only the single id string GetProperty returns is updated.
							string id = tFaceFingerInfoDownLoadManager.GetProperty(whereParameter, tFaceFingerInfoDownLoadEntity.FieldId);
							// Whatever GetProperty gives when no row matches is passed on
							// unchanged to GetUpdateLog and SetProperty; this method does not
							// check it.
							string updateLog = tFaceFingerInfoDownLoadManager.GetUpdateLog(id, parameters);
							result = tFaceFingerInfoDownLoadManager.SetProperty(id, parameters);
							BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 设置属性03
		/// 用户登录信息
		/// 条件键值对
		/// 更新列
		public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> whereParameters, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
			int result = 0;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// The ids of all matching rows are collected first. Each row is then
							// described, updated and audited in turn.
							string[] ids = tFaceFingerInfoDownLoadManager.GetProperties(whereParameters, tFaceFingerInfoDownLoadEntity.FieldId);
							foreach (string id in ids)
							{
								string updateLog = tFaceFingerInfoDownLoadManager.GetUpdateLog(id, parameters);
								// result adds up the per-id counts; for example, three ids that
								// each report 1 give 3. This method opens no transaction around
								// the loop, so rows updated before a failing id keep their
								// changes.
								result += tFaceFingerInfoDownLoadManager.SetProperty(id, parameters);
								// One audit row is written per id, each with that id's change
								// description.
								BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 设置属性04
		/// 用户登录信息
		/// 列名
		/// 列值
		/// 更新的列
		public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, System.Collections.Generic.KeyValuePair<string, object> parameter)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameter) + "）");
			int result = 0;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// The transaction starts before the id lookup, so the lookup and every
							// update run inside it. A failure at any step rolls back all updates
							// this call has made.
							dbHelper.BeginTransaction();
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// Rows whose name column holds any of values are matched, and only
							// their FieldId values are collected for the loop.
							string[] ids = tFaceFingerInfoDownLoadManager.GetProperties(name, values, tFaceFingerInfoDownLoadEntity.FieldId);
							foreach (string id in ids)
							{
								// This overload takes one key/value pair, so every matching row
								// gets the same single-column change.
								string updateLog = tFaceFingerInfoDownLoadManager.GetUpdateLog(id, parameter);
								result += tFaceFingerInfoDownLoadManager.SetProperty(id, parameter);
								// Audit rows go through userCenterDBHelper, which is separate from
								// the helper that holds the transaction. Entries already written
								// for earlier ids therefore remain after a rollback.
								BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
							// The commit is reached only after every id has been updated; result
							// then holds the summed counts.
							dbHelper.CommitTransaction();
						}
						catch (System.Exception ex)
						{
							// The rollback comes before logging, so the business changes are
							// undone before the exception row is written and the exception is
							// rethrown.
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 设置属性05
		/// 用户登录信息
		/// 列名
		/// 列值
		/// 更新键值列表
		public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
			int result = 0;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							dbHelper.BeginTransaction();
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							string[] ids = null;
							// When name equals "id" in any letter case, values are used directly
							// as ids, each converted with ToString and with nulls kept as null;
							// otherwise rows are looked up by name. For example, name "ID" with
							// values {5, "7"} gives ids {"5", "7"} without a query, while name
							// "Code" with {"A"} returns the Ids of rows whose Code is A. A null
							// name throws inside the transaction, which is then rolled back.
							if (name.ToLower() != "id") ids = tFaceFingerInfoDownLoadManager.GetProperties(name, values, tFaceFingerInfoDownLoadEntity.FieldId); else ids = System.Array.ConvertAll(values, value => value == null ? null : value.ToString());
							foreach (string id in ids)
							{
								string updateLog = tFaceFingerInfoDownLoadManager.GetUpdateLog(id, parameters);
								// Unlike overload 04, this update list can change several columns
								// on each row in one call. The counts are summed in the same way.
								result += tFaceFingerInfoDownLoadManager.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
							dbHelper.CommitTransaction();
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 批量设置属性
		/// 用户登录信息
		/// 编号，多值
		/// 更新列名
		/// 更新值数组
		/// 影响行数
		public int SetBatchProperties(DotNet.Utilities.BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// Both arrays are joined for the text log before any check. A null ids or updateValues
			// array therefore throws here, before either database is opened.
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			int result = 0;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					// The start entry is audited before the length check, so even a call that is
					// then rejected leaves this row.
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// ids and updateValues are paired by position, so their lengths must
							// match. For example, 3 ids with 2 values are rejected before any
							// update and before the transaction begins.
							if (ids.Length != updateValues.Length)
							{
								System.Exception ex = new System.Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
								// The exception is raised inside the inner try, so it also passes
								// through the inner catch and then the outer catch on its way to
								// the caller.
								throw ex;
							}
							dbHelper.BeginTransaction();
							// k walks through updateValues in step with the foreach over ids. For
							// example, ids {"3","9"} with values {"A","B"} set updateField to A on
							// row 3 and to B on row 9.
							int k = 0;
							foreach (var id in ids)
							{
								// A fresh one-pair condition is built from updateValues[k] for the
								// change description and again for the update, so both see the
								// same value.
								string updateLog = tFaceFingerInfoDownLoadManager.GetUpdateLog(id, new System.Collections.Generic.KeyValuePair<string, object>(updateField, updateValues[k]));
								result += tFaceFingerInfoDownLoadManager.SetProperty(id, new System.Collections.Generic.KeyValuePair<string, object>(updateField, updateValues[k]));
								BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
								k++;
							}
							// The commit follows the last update. A failure on any id rolls back
							// every earlier update in the batch, while the audit rows already
							// written stay.
							dbHelper.CommitTransaction();
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 按编号设置批量属性
		/// 用户登录信息
		/// 编号，多值
		/// 更新列名
		/// 更新值数组
		/// 影响行数
		public int SetBatchPropertiesByCode(DotNet.Utilities.BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			int result = 0;
			// Named UserCenterDB here, this helper plays the same audit and exception-logging role
			// as userCenterDBHelper in the other methods.
			using (DotNet.Utilities.IDbHelper UserCenterDB = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					UserCenterDB.Open(UserCenterDbConnection);
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							dbHelper.BeginTransaction();
							int k = 0;
							// Nothing compares the lengths of codes and updateValues. If
							// updateValues is shorter, updateValues[k] throws
							// IndexOutOfRangeException inside the transaction and all updates so
							// far are rolled back; if it is longer, the extra values are ignored.
							// For example, codes {"C1","C2"} with values {"X"} fail on C2 and roll
							// back C1.
							foreach (var code in codes)
							{
								// Updates through the code condition directly, without resolving
								// ids or building a change description. The count from each call
								// is added to result.
								result += tFaceFingerInfoDownLoadManager.SetProperty(new System.Collections.Generic.KeyValuePair<string, object>(tFaceFingerInfoDownLoadEntity.FieldCode, code), new System.Collections.Generic.KeyValuePair<string, object>(updateField, updateValues[k]));
								// The audit text records only the code, the field and the new
								// value, since no old-value description is built in this method.
								BaseLogManager.Instance.Add(UserCenterDB, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[k]);
								k++;
							}

							dbHelper.CommitTransaction();
						}
						catch (System.Exception ex)
						{
							dbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(UserCenterDB, userInfo, ex);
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
					BaseExceptionManager.LogException(UserCenterDB, userInfo, ex);
					throw ex;
				}
				finally
				{
					UserCenterDB.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}


		/// 获取属性数组01
		/// 用户登录信息
		/// 查询的字段名
		/// 查询内容
		/// 获取数据列
		/// 数据数组
		public string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
			string[] result;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					// Audited before the query under this overload's own label, like the other
					// read methods.
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// Returns the targetField values of the rows whose fieldName value is
							// in values, passed back to the caller unchanged.
							result = tFaceFingerInfoDownLoadManager.GetProperties(fieldName, values, targetField);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 获取属性数组02
		/// 用户登录信息
		/// 查询条件
		/// 获取数据列
		/// 数据数组
		public string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> whereParameters, string targetField)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			string[] result;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// The condition pairs are forwarded as a list, and the targetField
							// values of the matching rows come back as a string array.
							result = tFaceFingerInfoDownLoadManager.GetProperties(whereParameters, targetField);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}


		/// 新增
		/// 用户登录信息
		/// tFaceFingerInfoDownLoad实体
		/// 状态吗
		/// 状态信息
		/// 主键
		public string Add(DotNet.Utilities.BaseUserInfo userInfo, tFaceFingerInfoDownLoadEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// The entity itself is not written to the text log; only the user and the method are
			// recorded before the insert.
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
			string result = string.Empty;
			// statusCode is reset first. statusMessage is assigned only on success, which the
			// compiler accepts for an out parameter because every failure path throws.
			statusCode = string.Empty;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// AddEntity returns the new key as a string. That key becomes the
							// return value and also appears in the audit text.
							result = tFaceFingerInfoDownLoadManager.AddEntity(entity);
							// The status code is the OKAdd value converted with ToString, and the
							// manager looks up the message text from that code string.
							statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
							statusMessage = tFaceFingerInfoDownLoadManager.GetStateMessage(statusCode);
							// Audited after the insert, so a failed insert writes only exception
							// rows.
							BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 更新
		/// 用户登录信息
		/// tFaceFingerInfoDownLoad实体
		/// 状态码
		/// 状态信息
		/// 影响行数
		public int Update(DotNet.Utilities.BaseUserInfo userInfo, tFaceFingerInfoDownLoadEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
			int result = 0;
			statusCode = string.Empty;
			string logs = string.Empty;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// The change description is taken before UpdateEntity, so it is based
							// on the record as stored before this update.
							logs = tFaceFingerInfoDownLoadManager.GetUpdateLog(entity);
							// A single update with no transaction; the count it returns is the
							// method's result.
							result = tFaceFingerInfoDownLoadManager.UpdateEntity(entity);
							statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
							statusMessage = tFaceFingerInfoDownLoadManager.GetStateMessage(statusCode);
							// The audit text combines the entity's Id with the change description
							// gathered before the update.
							BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logs);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 置删除状态01
		/// 用户登录信息
		/// Id
		/// 删除的记录数
		public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, string id)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
			int result = 0;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					// Audited before the business helper is opened, so this row is written even if
					// the delete then fails.
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// The manager receives the id and a literal false; its returned count
							// becomes the result.
							result = tFaceFingerInfoDownLoadManager.SetDeleted(id, false);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 置删除状态02
		/// 用户登录信息
		/// 删除条件
		/// 删除的记录数
		public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, System.Collections.Generic.KeyValuePair<string, object> parameter)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// Both this log line and the audit line below call parameter.Value.ToString(), so a
			// null Value throws before the business helper is opened.
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			int result = 0;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// The single pair is forwarded as the delete condition, so the
							// manager's count may cover any number of matching rows.
							result = tFaceFingerInfoDownLoadManager.SetDeleted(parameter);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 置删除状态03
		/// 用户登录信息
		/// 删除条件
		/// 删除的记录数
		public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
			int result = 0;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					// Audited before the operation, using the same rendered parameter text as the
					// log line.
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// The whole condition list and a literal false are forwarded; no
							// transaction is opened, so the delete stands on its own.
							result = tFaceFingerInfoDownLoadManager.SetDeleted(parameters, false);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 按编号置删除状态
		/// 用户登录信息
		/// 编号
		/// 删除的记录数
		public int SetDeletedByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
			int result = 0;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// Deletes through the code column with the single-pair SetDeleted. The
							// audit row follows only if that call returns normally.
							result = tFaceFingerInfoDownLoadManager.SetDeleted(new System.Collections.Generic.KeyValuePair<string, object>(tFaceFingerInfoDownLoadEntity.FieldCode, code));
							BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 批量新增
		/// 用户登录信息
		/// tFaceFingerInfoDownLoad实体数组
		/// 状态码
		/// 状态信息
		/// 主键
		public string BatchAdd(DotNet.Utilities.BaseUserInfo userInfo, tFaceFingerInfoDownLoadEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
			// result is overwritten on every pass, so the method returns the key of the last
			// entity added. An empty array returns string.Empty while still reporting OKAdd.
			string result = string.Empty;
			statusCode = string.Empty;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// One transaction covers the whole array, so a failure on any entity
							// undoes the inserts already made in this call.
							dbHelper.BeginTransaction();
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							foreach (var entity in entities)
							{
								result = tFaceFingerInfoDownLoadManager.AddEntity(entity);
								// Each key is audited through the user-center helper, outside the
								// business transaction. These rows stay even if a later entity
								// fails and the inserts are rolled back.
								BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
							}
							// The status is set only after every entity has been added, just
							// before the commit.
							statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
							statusMessage = tFaceFingerInfoDownLoadManager.GetStateMessage(statusCode);
							dbHelper.CommitTransaction();
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 批量更新
		/// 用户登录信息
		/// tFaceFingerInfoDownLoad实体数组
		/// 状态码
		/// 状态信息
		/// 影响行数
		public int BatchUpdate(DotNet.Utilities.BaseUserInfo userInfo, tFaceFingerInfoDownLoadEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
			int result = 0;
			statusCode = string.Empty;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							dbHelper.BeginTransaction();
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							foreach (var entity in entities)
							{
								// Each change description is built just before that entity's own
								// update, so it reflects the stored values before this batch
								// changed that entity.
								string logs = tFaceFingerInfoDownLoadManager.GetUpdateLog(entity);
								// Counts are summed across the array; for example, three entities
								// that each report 1 give 3.
								result += tFaceFingerInfoDownLoadManager.UpdateEntity(entity);
								BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + logs);
							}
							statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
							statusMessage = tFaceFingerInfoDownLoadManager.GetStateMessage(statusCode);
							// The commit comes after all updates and the status assignment. A
							// failure anywhere rolls back every update in the batch.
							dbHelper.CommitTransaction();
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// 批量删除
		/// 用户登录信息
		/// 编号数组
		/// 删除的记录数
		public int BatchSetDelete(DotNet.Utilities.BaseUserInfo userInfo, string[] ids)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// A null ids array makes string.Join throw here, before any connection is opened.
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
			int result = 0;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					// The audit row listing all ids is written before the delete runs, so it
					// appears even if the transaction is later rolled back.
					BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							dbHelper.BeginTransaction();
							// All ids go to the manager in one call inside the transaction, and
							// its returned count is the result.
							result = tFaceFingerInfoDownLoadManager.SetDeleted(ids, false);
							dbHelper.CommitTransaction();
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}


		/// 按编号批量删除
		/// 用户登录信息
		/// 编号数组
		/// 删除的记录数
		public int BatchSetDeleteByCodes(DotNet.Utilities.BaseUserInfo userInfo, string[] codes)
		{
			int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
			int result = 0;
			string[] ids = null;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// Codes are resolved to Ids before the transaction starts, so only the
							// delete runs inside it.
							ids = tFaceFingerInfoDownLoadManager.GetProperties(tFaceFingerInfoDownLoadEntity.FieldCode, codes, tFaceFingerInfoDownLoadEntity.FieldId);
							dbHelper.BeginTransaction();
							result = tFaceFingerInfoDownLoadManager.SetDeleted(ids, false);
							dbHelper.CommitTransaction();
							// The audit row is written after the commit and lists the resolved Ids
							// rather than the codes passed in. For example, codes {"C1","C2"} that
							// match Ids 4 and 8 are logged as 4,8.
							BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
						}
						catch (System.Exception ex)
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
				catch (System.Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		/// 新增
		/// 用户登录信息
		/// 状态吗
		/// 状态信息
		/// 主键
		public string Add(DotNet.Utilities.BaseUserInfo userInfo, DotNet.Business.OneCard.tFaceFingerInfoDownLoadEntity tFaceFingerInfoDownLoadEntity, DotNet.Business.OneCard.tFaceMachineTaskEntity tFaceMachineTaskEntity, out string statusCode, out string statusMessage)
		{
			// This method writes no debug timing, text log, audit row or exception row. On failure
			// it only rolls back and rethrows.
			string result = string.Empty;
			statusCode = string.Empty;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// One transaction covers both inserts, so the download record and its
							// task row are committed together or rolled back together.
							dbHelper.BeginTransaction();
							tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
							// Add is used here rather than AddEntity, and the key it returns is
							// what links the task to the new record.
							result = tFaceFingerInfoDownLoadManager.Add(tFaceFingerInfoDownLoadEntity);
							// The key string is converted to Int32 and stored on the task entity
							// before the task is inserted, so the task row refers to the record
							// just added. For example, a returned key "42" sets
							// T_FaceFingerInfo_DownLoadID to 42.
							tFaceMachineTaskEntity.T_FaceFingerInfo_DownLoadID = DotNet.Utilities.ConvertUtil.ToInt32(result);
							// The task manager is built on the same dbHelper and so runs inside
							// the same open transaction.
							tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
							tFaceMachineTaskManager.Add(tFaceMachineTaskEntity);
							statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
							// The status message comes from the download-record manager, after
							// both inserts have succeeded.
							statusMessage = tFaceFingerInfoDownLoadManager.GetStateMessage(statusCode);
							dbHelper.CommitTransaction();
						}
						catch (System.Exception ex)
						{
							dbHelper.RollbackTransaction();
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
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			// Returns the download record's key, not the task's.
			return result;
		}
		/// 更新
		/// 用户登录信息
		/// 状态吗
		/// 状态信息
		public string Update(DotNet.Utilities.BaseUserInfo userInfo, DotNet.Business.OneCard.tFaceFingerInfoDownLoadEntity tFaceFingerInfoDownLoadEntity, DotNet.Business.OneCard.tFaceMachineTaskEntity tFaceMachineTaskEntity, out string statusCode, out string statusMessage)
		{
			// On success this method returns string.Empty; the outcome is carried by statusCode
			// and statusMessage.
			string result = string.Empty;
			statusCode = string.Empty;
			using (DotNet.Utilities.IDbHelper userCenterDBHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDBHelper.Open(UserCenterDbConnection);
					using (DotNet.Utilities.IDbHelper dbHelper = DotNet.Utilities.DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							dbHelper.BeginTransaction();
							// A null download entity skips that update, so the method can update
							// only the task row. The task entity has no such check and is always
							// passed to its manager.
							if (tFaceFingerInfoDownLoadEntity != null)
							{
								tFaceFingerInfoDownLoadManager tFaceFingerInfoDownLoadManager = new tFaceFingerInfoDownLoadManager(dbHelper, userInfo);
								tFaceFingerInfoDownLoadManager.Update(tFaceFingerInfoDownLoadEntity);
							}
							// Built on the same dbHelper as the optional update above, so both
							// updates commit or roll back together.
							tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
							tFaceMachineTaskManager.Update(tFaceMachineTaskEntity);
							statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
							// The status message comes from the task manager here, whereas the Add
							// overload above asks the download-record manager.
							statusMessage = tFaceMachineTaskManager.GetStateMessage(statusCode);
							dbHelper.CommitTransaction();
						}
						catch (System.Exception ex)
						{
							dbHelper.RollbackTransaction();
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
					// The outer catch only rethrows; nothing is written to the user-center
					// database by this method, though that database is still opened and closed.
					throw ex;
				}
				finally
				{
					userCenterDBHelper.Close();
				}
			}
			return result;
		}
	}
}
