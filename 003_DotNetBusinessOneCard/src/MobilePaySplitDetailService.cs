/*
 * Serves MobilePaySplitDetail records over WCF. Every public method first writes a text line
 * through LogUtil. It then opens a user-center connection, which carries audit and exception log
 * rows, and inside it a business connection, which does the real work. That work goes to a
 * MobilePaySplitDetailManager bound to the business connection, or to DbLogic for paging. Each
 * call is framed by BaseBusinessLogic.StartDebug and EndDebug, with the value returned by the
 * first passed to the second. Some multi-row writers wrap their business work in a transaction,
 * but log rows always go through the user-center connection and are never part of it.
 */
using DotNet.Utilities;
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// Implements both the IMobilePaySplitDetailService and IMobilePaySplitDetailServiceAuto
	/// contracts. IncludeExceptionDetailInFaults makes WCF send the details of any exception that
	/// escapes these methods back to the client inside the fault. Deriving from MarshalByRefObject
	/// lets the same object also be used by reference across application domains through .NET
	/// remoting.
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class MobilePaySplitDetailService : MarshalByRefObject, IMobilePaySplitDetailService, IMobilePaySplitDetailServiceAuto
	{
		/// <summary>
		/// Read from BaseSystemInfo once, when the instance is created. Every method opens this
		/// connection to write audit and exception rows, so a later change to BaseSystemInfo does
		/// not reach an instance that already exists.
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		
		/// <summary>
		/// Also captured once per instance. Every query and write against the record table goes
		/// through a helper opened on this connection.
		/// </summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
		
		/// <summary>
		/// Service label passed to every BaseLogManager entry and embedded in the LogUtil text, so
		/// rows from this class can be told apart from those of other services.
		/// </summary>
		private string serviceName = "MobilePaySplitDetail";

		/// <summary>
		/// Returns all rows whose fieldName column matches any of values, always ordered by the
		/// sort code field, because this overload takes no sort argument.
		/// </summary>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// The start value returned here must be handed back to EndDebug at the end of the
			// method. That line is reached only on a normal return.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// userInfo must not be null, because its RealName is read here. A null values array
			// makes string.Join throw before either connection opens, while null entries inside
			// the array appear as empty text.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
			// Placeholder only. On success it is replaced by the manager's table, and on failure
			// the method throws instead of returning it.
			DataTable dt = new DataTable(MobilePaySplitDetailEntity.TableName);
			// The user-center helper is opened first and closed last. The nested business helper
			// does the query, while this one carries the audit entry and any exception log.
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// The read is audited before the query runs, so the audit row exists even when
					// the query then fails.
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							dt = manager.GetDataTable(fieldName, values, MobilePaySplitDetailEntity.FieldSortCode);
							// The name is reset so the returned table always carries the entity
							// table name. A DataTable without a name cannot be serialized, which
							// matters once it travels back over WCF.
							dt.TableName = MobilePaySplitDetailEntity.TableName;
						}
						catch (Exception ex)
						{
							// A failure in the business block is logged through the user-center
							// connection and rethrown. The outer catch receives the same exception
							// and logs it again before it reaches the caller.
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							// Runs on both the success and failure paths, so the business
							// connection is closed before the user-center one. The using block
							// then disposes the helper.
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// Catches failures opening the user-center connection or writing the audit
					// row, as well as anything rethrown by the inner block.
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return dt;
		}

		/// <summary>
		/// Free-form query. selectField picks the columns and whereSql the filter, both handed to
		/// the manager unchanged, and either may be null.
		/// </summary>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Built before sort is defaulted, so the text shows the sort exactly as the caller
			// sent it. string.Concat turns a null selectField, whereSql or sort into empty text.
			LogUtil.WriteLog(string.Concat(new string[]
			{
				" User: ",
				userInfo.RealName,
				"，服务：",
				this.serviceName,
				"，方法：获取数据表02，返回DT：",
				selectField,
				"，条件：",
				whereSql,
				"，排序：",
				sort
			}));
			// A null or empty sort falls back to the sort code field. For example, "" becomes
			// MobilePaySplitDetailEntity.FieldSortCode, while any other value is used as given.
			if (string.IsNullOrEmpty(sort))
			{
				sort = MobilePaySplitDetailEntity.FieldSortCode;
			}
			DataTable dt = new DataTable(MobilePaySplitDetailEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							// The manager takes the arguments in the order columns, filter, sort,
							// the same order as this method's optional parameters.
							dt = manager.GetDataTable(selectField, whereSql, sort);
							dt.TableName = MobilePaySplitDetailEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return dt;
		}

		/// <summary>
		/// Same flow as the whereSql overload, but the filter arrives as a list of column/value
		/// pairs and goes to the manager as received. An empty sort again falls back to the sort
		/// code field.
		/// </summary>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(string.Concat(new string[]
			{
				" User: ",
				userInfo.RealName,
				"，服务：",
				this.serviceName,
				"，方法：获取数据表03，返回DT：",
				selectField,
				"，条件：",
				ConvertUtil.ParametersToString(parameters),
				"，排序：",
				sort
			}));
			if (string.IsNullOrEmpty(sort))
			{
				sort = MobilePaySplitDetailEntity.FieldSortCode;
			}
			DataTable dt = new DataTable(MobilePaySplitDetailEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							// The manager takes selectField before parameters, the reverse of this
							// method's own parameter order. Keep the order in mind when editing
							// the call.
							dt = manager.GetDataTable(selectField, parameters, sort);
							dt.TableName = MobilePaySplitDetailEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return dt;
		}

		/// <summary>
		/// Returns one page of rows and, through recordCount, the total that DbLogic reports.
		/// Unlike the other queries it bypasses the manager. sort is not defaulted here, so a null
		/// or empty sort is passed on as received.
		/// </summary>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// An object array is needed because pageIndex is an int, and string.Concat calls
			// ToString on each element. pageSize and group are not part of the text.
			LogUtil.WriteLog(string.Concat(new object[]
			{
				" User: ",
				userInfo.RealName,
				"，服务：",
				this.serviceName,
				"，方法：取分页数据表01，分页取DT：",
				selectField,
				"，条件：",
				whereSql,
				"，排序：",
				sort,
				"，页：",
				pageIndex
			}));
			DataTable dt = new DataTable(MobilePaySplitDetailEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							// Positional arguments: table name, key column (the Id field), sort,
							// page index, page size, column list, filter and grouping. recordCount
							// is assigned only by this call, so callers see it only after a normal
							// return.
							dt = DbLogic.GetDataTableByPage(dbHelperBiz, out recordCount, MobilePaySplitDetailEntity.TableName, MobilePaySplitDetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							dt.TableName = MobilePaySplitDetailEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return dt;
		}

		/// <summary>
		/// Loads one record by Id through the manager. entity starts as null and is returned as the
		/// manager left it, so the manager decides what an unknown id yields.
		/// </summary>
		public MobilePaySplitDetailEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
			MobilePaySplitDetailEntity entity = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							// Only the business connection is used for the load. The user-center
							// connection above served just the audit row.
							entity = manager.GetEntity(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return entity;
		}

		/// <summary>
		/// Same flow as GetEntity, but the record is located by its code value through the
		/// manager's GetEntityByCode.
		/// </summary>
		public MobilePaySplitDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
			MobilePaySplitDetailEntity entity = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							entity = manager.GetEntityByCode(code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return entity;
		}

		/// <summary>
		/// Reads the Id column of the record whose Code equals code, through the manager's
		/// single-value GetProperty with a Code/code pair and FieldId as the target.
		/// </summary>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
			// Left unassigned. The compiler accepts this because every path that leaves the try
			// without setting it ends in a rethrow.
			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							result = manager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitDetailEntity.FieldCode, code), MobilePaySplitDetailEntity.FieldId);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// Same lookup as GetIdByCode, but with the Name column as the target instead of Id.
		/// </summary>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							result = manager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitDetailEntity.FieldCode, code), MobilePaySplitDetailEntity.FieldName);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// Mirror of GetIdByCode: the condition is the Id field paired with the Id argument, and
		/// the Name column is read.
		/// </summary>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							result = manager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitDetailEntity.FieldId, Id), MobilePaySplitDetailEntity.FieldName);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// Returns the value of whatever column targetField names for the record with the given id.
		/// targetField is passed through as received, so it must name a column of the table.
		/// </summary>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							result = manager.GetProperty(new KeyValuePair<string, object>(MobilePaySplitDetailEntity.FieldId, id), targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// Generalises GetProperty01 to any single column/value condition. The text log calls
		/// parameter.Value.ToString(), so a pair with a null value throws a NullReferenceException
		/// before either connection opens.
		/// </summary>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							result = manager.GetProperty(parameter, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// Takes several conditions at once and hands the list to the manager's overload for lists.
		/// ConvertUtil formats it only for the text log.
		/// </summary>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							result = manager.GetProperty(parameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// Updates the given columns of one record by Id and returns the count the manager reports.
		/// No transaction is begun, and the audit row, carrying the change text, is written only
		/// after the update succeeds.
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
			int count = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							// Called before SetProperty, so anything it reads from the stored
							// record reflects the values as they were before this update.
							string updateLog = manager.GetUpdateLog(id, parameters);
							count = manager.SetProperty(id, parameters);
							// The update goes through dbHelperBiz and this row through dbHelper.
							// If writing the row throws, the exception still reaches the caller,
							// but nothing in this method undoes the update.
							BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return count;
		}

		/// <summary>
		/// Resolves one column/value condition to a single Id string first. The change text, the
		/// update and the audit row then all work on that Id alone.
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int count = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							// For example, a whereParameter of (FieldCode, "A1") yields the Id of
							// a record coded A1, and only that Id reaches GetUpdateLog and
							// SetProperty.
							string id = manager.GetProperty(whereParameter, MobilePaySplitDetailEntity.FieldId);
							string updateLog = manager.GetUpdateLog(id, parameters);
							count = manager.SetProperty(id, parameters);
							BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return count;
		}

		/// <summary>
		/// Looks up every Id matching the list of conditions, then updates and audits each record
		/// in turn, adding up the counts. An empty Id array leaves count at 0 and writes no audit
		/// row.
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int count = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							// No transaction is begun in this overload, so nothing here rolls back
							// records already updated when a later one fails.
							string[] ids = manager.GetProperties(whereParameters, MobilePaySplitDetailEntity.FieldId);
							string[] array = ids;
							for (int i = 0; i < array.Length; i++)
							{
								string id = array[i];
								string updateLog = manager.GetUpdateLog(id, parameters);
								// Counts accumulate: three matching Ids that each report 1 give a
								// total of 3.
								count += manager.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return count;
		}

		/// <summary>
		/// Applies one column/value pair to every record whose name column matches any of values,
		/// inside one business transaction. On any exception the rollback undoes every update made
		/// in the loop, but the audit rows written through dbHelper stay.
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// A null values array makes string.Join throw here, before any connection opens.
			// ConvertUtil formats the single update pair for the text.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
			int count = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							// Begun before the Id lookup, so the lookup and every update run
							// through dbHelperBiz while its transaction is open.
							dbHelperBiz.BeginTransaction();
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							string[] ids = manager.GetProperties(name, values, MobilePaySplitDetailEntity.FieldId);
							string[] array = ids;
							for (int i = 0; i < array.Length; i++)
							{
								string id = array[i];
								string updateLog = manager.GetUpdateLog(id, parameter);
								count += manager.SetProperty(id, parameter);
								// Each record gets its own audit row with its own change text,
								// taken before that record's update.
								BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
							// Reached only after every matched record has been updated and
							// audited.
							dbHelperBiz.CommitTransaction();
						}
						catch (Exception ex)
						{
							// The rollback comes first, so the business changes are undone before
							// the exception is logged and rethrown.
							dbHelperBiz.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return count;
		}

		/// <summary>
		/// Same transactional loop as SetProperty04, but it sets several pairs per record and has a
		/// shortcut: when name is "id" in any letter case, values are already the Ids and no lookup
		/// query runs.
		/// </summary>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int count = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							dbHelperBiz.BeginTransaction();
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							string[] ids = null;
							// ToLower makes the test ignore case, so "Id", "ID" and "id" all take
							// the shortcut. A null name throws here, inside the try, so the
							// transaction just begun is rolled back.
							if (name.ToLower() != "id")
							{
								ids = manager.GetProperties(name, values, MobilePaySplitDetailEntity.FieldId);
							}
							else
							{
								// Each value becomes its ToString text and nulls stay null. For
								// example, values {5, null, "x"} give ids {"5", null, "x"}, and
								// each entry is passed to GetUpdateLog and SetProperty as it
								// stands.
								ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
							}
							string[] array = ids;
							for (int i = 0; i < array.Length; i++)
							{
								string id = array[i];
								string updateLog = manager.GetUpdateLog(id, parameters);
								count += manager.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
							}
							dbHelperBiz.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelperBiz.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return count;
		}

		/// <summary>
		/// Sets one column to a different value on each record, pairing ids[i] with updateValues[i]
		/// inside one transaction. For example, ids {"a","b"} with updateValues {"1","2"} set
		/// updateField to "1" on a and "2" on b, and return the sum of the two counts.
		/// </summary>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Both arrays are joined into the text, so a null in either argument throws before any
			// connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			int count = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// Written before the length check, so this start entry exists even for calls
					// that are then rejected.
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							// Checked before the transaction begins, so no business statement has
							// been sent when a mismatch is raised.
							if (ids.Length != updateValues.Length)
							{
								Exception ex = new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(dbHelper, userInfo, ex);
								throw ex;
							}
							dbHelperBiz.BeginTransaction();
							// Advances step for step with i, selecting the value that belongs to
							// the current id.
							int index = 0;
							string[] array = ids;
							for (int i = 0; i < array.Length; i++)
							{
								string id = array[i];
								// The same pair is built twice, first to describe the change and
								// then to apply it. The description is again taken ahead of the
								// update.
								string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
								count += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
								BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
								index++;
							}
							dbHelperBiz.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelperBiz.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return count;
		}

		/// <summary>
		/// Code-keyed counterpart of SetBatchProperties. codes[i] picks the records with that Code
		/// and updateField is set to updateValues[i], all within one transaction. The manager
		/// receives the Code pair directly, so there is no Id lookup and no GetUpdateLog text.
		/// </summary>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(string.Concat(new string[]
			{
				" User: ",
				userInfo.RealName,
				"，服务：",
				this.serviceName,
				"，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (",
				string.Join(",", codes),
				"），对应更新（列",
				updateField,
				"的值 ",
				string.Join(",", updateValues),
				"）"
			}));
			int count = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							dbHelperBiz.BeginTransaction();
							// Values are paired with codes by position. If updateValues is shorter
							// than codes, reading past its end throws and the rollback undoes the
							// earlier updates. Extra values are ignored.
							int index = 0;
							string[] array = codes;
							for (int i = 0; i < array.Length; i++)
							{
								string code = array[i];
								count += manager.SetProperty(new KeyValuePair<string, object>(MobilePaySplitDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
								// The audit text records the code, the field and the new value. No
								// earlier value is read for this entry.
								BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
								index++;
							}
							dbHelperBiz.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelperBiz.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return count;
		}

		/// <summary>
		/// Returns targetField from every record whose fieldName matches any of values, as a string
		/// array. Several writers in this class run a similar lookup internally, with FieldId as
		/// the target, to turn keys into Ids.
		/// </summary>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
			string[] result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							result = manager.GetProperties(fieldName, values, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// List-condition version. SetProperty03 makes the same manager call, with FieldId as the
		/// target, before its updates.
		/// </summary>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			string[] result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							result = manager.GetProperties(whereParameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// Inserts one entity without a transaction and returns what AddEntity returns, which the
		/// audit row records as the new Id.
		/// </summary>
		public string Add(BaseUserInfo userInfo, MobilePaySplitDetailEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
			string result = string.Empty;
			// statusCode is set up front. statusMessage needs no default, because every path that
			// skips its assignment ends in a rethrow.
			statusCode = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							result = manager.AddEntity(entity);
							// Set only after the insert returns, and statusMessage is then looked
							// up from the manager for that code.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// Comes after the insert so it can carry the returned Id. A failed
							// insert leaves only the exception log.
							BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// Writes a changed entity back and returns the manager's count. The change text is taken
		/// before UpdateEntity runs and is logged with the entity's Id only after the update
		/// succeeds.
		/// </summary>
		public int Update(BaseUserInfo userInfo, MobilePaySplitDetailEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
			int result = 0;
			statusCode = string.Empty;
			string updateLog = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							// Taken before the update, so anything it reads from storage still
							// shows the old values.
							updateLog = manager.GetUpdateLog(entity);
							result = manager.UpdateEntity(entity);
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// Marks one record as deleted through the manager's SetDeleted, with false as the second
		/// argument, and returns the count it reports.
		/// </summary>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// Audited before the call, so the row exists even when the marking later
					// fails.
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							result = manager.SetDeleted(id, false);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// Same as SetDeleted01, but for the records matching one column/value condition.
		/// parameter.Value.ToString() runs in the text log, so a null value throws before any
		/// connection opens.
		/// </summary>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							// The pair is wrapped in a one-element array to reach the manager's
							// overload for several conditions. No false argument is passed here,
							// unlike the id and list overloads.
							result = manager.SetDeleted(new KeyValuePair<string, object>[]
							{
								parameter
							});
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// List-condition version. The list and false go to the manager unchanged, and ConvertUtil
		/// renders the list for both the text log and the audit row.
		/// </summary>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							result = manager.SetDeleted(parameters, false);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// Marks the records whose Code equals code as deleted. Here the audit row follows the
		/// manager call, so it exists only when marking succeeded, the reverse of the order used by
		/// the SetDeleted overloads.
		/// </summary>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							result = manager.SetDeleted(new KeyValuePair<string, object>[]
							{
								new KeyValuePair<string, object>(MobilePaySplitDetailEntity.FieldCode, code)
							});
							BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// Inserts every entity in one business transaction and returns the value AddEntity gave
		/// for the last one. For example, three entities return the third's Id, and earlier Ids
		/// appear only in the audit rows. An empty array commits an empty transaction, returns
		/// string.Empty and still reports OKAdd.
		/// </summary>
		public string BatchAdd(BaseUserInfo userInfo, MobilePaySplitDetailEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
			string result = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							// Begun before the manager is created, so each AddEntity runs through
							// dbHelperBiz while its transaction is open.
							dbHelperBiz.BeginTransaction();
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							MobilePaySplitDetailEntity[] array = entities;
							for (int i = 0; i < array.Length; i++)
							{
								MobilePaySplitDetailEntity entity = array[i];
								result = manager.AddEntity(entity);
								BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
							}
							// Set before the commit. If the commit throws, the exception
							// propagates and the caller never receives these out values.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							dbHelperBiz.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Undoes every insert made in the loop, but the per-entity audit rows
							// on the user-center connection remain.
							dbHelperBiz.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// Updates every entity in one transaction and returns the sum of the UpdateEntity counts.
		/// For example, two entities reporting 1 and 0 give 1. Each entity's change text is read
		/// just before its own update.
		/// </summary>
		public int BatchUpdate(BaseUserInfo userInfo, MobilePaySplitDetailEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
			int result = 0;
			statusCode = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							dbHelperBiz.BeginTransaction();
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							MobilePaySplitDetailEntity[] array = entities;
							for (int i = 0; i < array.Length; i++)
							{
								MobilePaySplitDetailEntity entity = array[i];
								string updateLog = manager.GetUpdateLog(entity);
								result += manager.UpdateEntity(entity);
								BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
							}
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							dbHelperBiz.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Rolls back all updates in the batch, while audit rows already
							// written through dbHelper stay in the user-center database.
							dbHelperBiz.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// Marks all ids as deleted with a single manager call inside a transaction. A null ids
		/// array makes string.Join throw in the text log before anything opens.
		/// </summary>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// Written first, on the user-center connection, and lists every requested id,
					// so it remains even when the business transaction is rolled back.
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							dbHelperBiz.BeginTransaction();
							result = manager.SetDeleted(ids, false);
							dbHelperBiz.CommitTransaction();
						}
						catch (Exception ex)
						{
							dbHelperBiz.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}

		/// <summary>
		/// Turns codes into Ids with one lookup, then marks those Ids deleted inside a transaction.
		/// </summary>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
			int result = 0;
			string[] ids = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBiz = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBiz.Open(BusinessDbConnection);
							MobilePaySplitDetailManager manager = new MobilePaySplitDetailManager(dbHelperBiz, userInfo);
							// The lookup runs before BeginTransaction, so it is not part of the
							// transaction that covers the deletion.
							ids = manager.GetProperties(MobilePaySplitDetailEntity.FieldCode, (codes), MobilePaySplitDetailEntity.FieldId);
							dbHelperBiz.BeginTransaction();
							result = manager.SetDeleted(ids, false);
							dbHelperBiz.CommitTransaction();
							// Written only after the commit, and it lists the resolved Ids rather
							// than the codes the caller sent.
							BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
						}
						catch (Exception ex)
						{
							dbHelperBiz.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBiz.Close();
						}
					}
				}
				catch (Exception ex)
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
			return result;
		}
	}
}
