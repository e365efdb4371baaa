/*
 * Exposes read, update and soft-delete operations on tShopCount records as a WCF service, marked
 * by the ServiceBehavior attribute on the class below. Every method follows the same sequence:
 * start a debug timer, write a text log line, and open a helper on the user-center database, which
 * is used only for audit and exception logging. It then opens a second helper on the business
 * database and hands it to a new tShopCountManager, or to DbLogic for paging, which does the
 * actual data work. Nested try/catch/finally blocks log and rethrow any error, and close the
 * business helper before the user-center helper. Batch and multi-row setters run their updates
 * inside a transaction begun on the business helper.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.ServiceModel;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 门店信息
	/// 通过 tShopCountManager 类，操作数据库 tShopCount 表，进行数据访问处理。
	/// 其中方法又分为
	///  -基础方法 
	///  -特殊方法 提供给其他程序集的子页面调用
	///  -服务方法 提供给远程客户端(如接口服务，Windows/Web服务)调用
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class tShopCountService : MarshalByRefObject, ItShopCountService, ItShopCountServiceAuto
	{
		/// <summary>
		/// 服务名称
		/// </summary>
		private string serviceName = "tShopCount";
		
		/// <summary>
		/// The connection string is copied from BaseSystemInfo when the instance is constructed, so
		/// a later change there is seen only by service instances created afterwards. Every method
		/// opens this user-center connection first and writes its audit entries and exception logs
		/// through it.
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		/// <summary>
		/// This business connection string is captured the same way at construction. Every method
		/// opens it on the nested dbHelperBusi, and that helper is the one given to
		/// tShopCountManager or DbLogic.
		/// </summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
		
		#region 取得数据表 DataTable GetDataTable...
		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="fieldName">字段名</param>
		/// <param name="values">字段值列表</param>
		/// <returns>返回数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// StartDebug returns a timing token that is passed back to EndDebug just before the
			// return. EndDebug sits outside the try blocks, so a method that throws never reaches
			// it.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// The values array is joined with commas only for the text log. For example, fieldName
			// "Code" with values {"A","B"} logs "Code in (A,B)". A null values array makes
			// string.Join throw ArgumentNullException here, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01" + "， 返回数据：" + "*" + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
			
			// The table is created up front so the method always has a named table to return. On
			// success it is replaced by the manager's result.
			DataTable dtResult = new DataTable(tShopCountEntity.TableName);
			// Each call uses two helpers whose database types come from separate BaseSystemInfo
			// settings. This outer helper serves only audit and exception logging. The nested one
			// carries the business data.
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// For read operations the audit entry is written before the query runs, so it
					// is recorded even when the query then fails.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// The manager filters fieldName by the given values. This overload
							// always orders rows by FieldSortCode, because it takes no sort
							// parameter.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);dtResult = tShopCountManager.GetDataTable(fieldName, values, tShopCountEntity.FieldSortCode);
								// The name is set again after the manager call, so callers always
								// receive a table named after the entity, whatever name the
								// manager gave it.
								dtResult.TableName = tShopCountEntity.TableName;
						}
						catch (Exception error)
						{
							// Errors are logged through the user-center helper and then rethrown.
							// The outer catch receives the same exception and logs it a second
							// time before it leaves the method.
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							// Runs on success and on failure. It closes the business connection
							// before the using block disposes the helper.
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					// This catch handles failures of the outer steps, such as opening the
					// user-center connection or writing the audit entry. It also receives
					// everything rethrown by the inner catch.
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					// The user-center connection is closed last, after the nested business helper
					// has already been closed and disposed.
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return dtResult;
		}

		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="selectField">返回字段</param>
		/// <param name="whereSql">条件</param>
		/// <param name="sort">排序</param>
		/// <returns>返回数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// Null selectField, whereSql or sort values appear as empty text in the log line,
			// because string concatenation treats null as empty.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
			
			// A null or empty sort falls back to FieldSortCode. A non-empty value, for example
			// "Name desc", is passed to the manager unchanged.
			if (string.IsNullOrEmpty(sort))
			{ 
				sort = tShopCountEntity.FieldSortCode;
			}
			DataTable dtResult = new DataTable(tShopCountEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// selectField and whereSql are handed to the manager exactly as
							// received. With the defaults, both reach the manager as null.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);dtResult = tShopCountManager.GetDataTable(selectField, whereSql, sort);
								dtResult.TableName = tShopCountEntity.TableName;
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return dtResult;
		}

		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="parameters">参数列表</param>
		/// <param name="selectField">返回字段</param>
		/// <param name="sort">排序</param>
		/// <returns>返回数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, 
			string selectField = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// ConvertUtil.ParametersToString formats the key/value list only for the text log. The
			// query itself receives the list unchanged.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
			
			// This is the same empty-sort fallback to FieldSortCode as in the previous overload.
			if (string.IsNullOrEmpty(sort))
			{ 
				sort = tShopCountEntity.FieldSortCode;
			}
			DataTable dtResult = new DataTable(tShopCountEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// The manager's argument order differs from this method's signature:
							// selectField comes first, then parameters, then sort.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);dtResult = tShopCountManager.GetDataTable(selectField, parameters, sort);
								dtResult.TableName = tShopCountEntity.TableName;
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return dtResult;
		}
		#endregion

		#region 取得分页数据表 DataTable GetDataTableByPage...
		/// <summary>
		/// 取得分页数据表
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="recordCount">返回的记录总数</param>
		/// <param name="selectField">返回的字段</param>
		/// <param name="sort">排序</param>
		/// <param name="whereSql">条件</param>
		/// <param name="pageIndex">当前页码，从0开始</param>
		/// <param name="pageSize">每页的记录个数</param>
		/// <param name="group">分组</param>
		/// <returns>返回数据表</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, 
			int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// The log shows pageIndex but not pageSize or group.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
			
			DataTable dtResult = new DataTable(tShopCountEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// Paging bypasses tShopCountManager and calls DbLogic directly with
							// the table name and FieldId. recordCount is assigned by DbLogic
							// through the out parameter. Unlike the GetDataTable overloads, a null
							// or empty sort is not replaced with FieldSortCode here; it is passed
							// through as received.
							dtResult = DbLogic.GetDataTableByPage(dbHelperBusi, out recordCount, tShopCountEntity.TableName,
						tShopCountEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							// The table name is normalised the same way as in the GetDataTable
							// overloads.
							dtResult.TableName = tShopCountEntity.TableName;
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return dtResult;
		}
		#endregion

		#region 取得实体类 tShopCountEntity GetEntity...
		/// <summary>
		/// 取得实体类
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="id">编号</param>
		/// <returns>tShopCountEntity</returns>
		public tShopCountEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01" + "，获取实体 Id：" + id);
			
			// The variable is declared outside both using blocks so the entity survives past the
			// disposal of the two helpers and can be returned.
			tShopCountEntity tShopCountEntity = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// The lookup uses the primary key id through the manager. Whatever the
							// manager returns, including null, is passed straight back to the
							// caller.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);tShopCountEntity = tShopCountManager.GetEntity(id);
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return tShopCountEntity;
		}

		/// <summary>
		/// 取得实体类,通过code
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="code">编号</param>
		/// <returns>tShopCountEntity</returns>
		public tShopCountEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode" + "，获取实体 Code：" + code);
			
			tShopCountEntity tShopCountEntity = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// The lookup uses the code column through the manager's own
							// GetEntityByCode rather than a generic property query.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);tShopCountEntity = tShopCountManager.GetEntityByCode(code); 
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return tShopCountEntity;
		}

		/// <summary>
		/// 按编码获取Id
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="code">编码</param>
		/// <returns>编号</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
			
			// The variable is left unassigned until the manager call succeeds. The compiler
			// accepts this because every failure path rethrows and never reaches the return.
			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// This is a single-column read: the filter is Code = code and the
							// returned column is FieldId. GetNameByCode and GetNameById reuse the
							// same call with a different filter or target column.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);result = tShopCountManager.GetProperty(
						new KeyValuePair<string, object>(tShopCountEntity.FieldCode, code), tShopCountEntity.FieldId);
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}
		/// <summary>
		/// 根据Code，获取 Name
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="code">编码</param>
		/// <returns>Name</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode" + "，根据 Code：" + code + "，获取 Name");
			
			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// The filter is Code = code and the target column is FieldName. Only
							// the single string the manager returns is passed back.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);result = tShopCountManager.GetProperty(
						new KeyValuePair<string, object>(tShopCountEntity.FieldCode, code), tShopCountEntity.FieldName);
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}
		/// <summary>
		/// 根据Id，获取 Name
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="Id">Id</param>
		/// <returns>Name</returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById" + "，根据 Id：" + Id + "，获取 Name");
			
			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// The filter is Id = Id and the target column is FieldName. The data
							// path is the same as calling GetProperty(userInfo, Id, FieldName)
							// below; only the log and audit texts differ.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);result = tShopCountManager.GetProperty(
								new KeyValuePair<string, object>(tShopCountEntity.FieldId, Id), tShopCountEntity.FieldName);
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		#endregion

		#region 取得单一属性 string GetProperty...
		/// <summary>
		/// 取得某一属性值
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="id">编号</param>
		/// <param name="targetField">要获取属性的字段名</param>
		/// <returns>targetField指定字段的值</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
			
			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// targetField is passed to the manager as a column name without any
							// checking. For example, id "12" with targetField FieldName returns
							// the name stored on row 12.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);result = tShopCountManager.GetProperty(
						new KeyValuePair<string, object>(tShopCountEntity.FieldId, id), targetField);
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 获取某一对象及指定属性
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="parameter">参数</param>
		/// <param name="targetField">要获取属性的字段名</param>
		/// <returns>targetField指定字段的值</returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// parameter.Value.ToString() throws NullReferenceException when the value is null.
			// That happens here, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			
			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// The single key/value pair goes to the manager as the filter, and the
							// value of targetField is returned.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);result = tShopCountManager.GetProperty(parameter, targetField);
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 获取某一对象及指定属性
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="parameters">参数</param>
		/// <param name="targetField">要获取属性的字段名</param>
		/// <returns>targetField指定字段的值</returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			
			string result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// The whole condition list goes to the manager in one call, and one
							// string is returned for targetField.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);result = tShopCountManager.GetProperty(parameters, targetField);
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region 设置单一属性 int SetProperty...
		/// <summary>
		/// 指定编号的记录中的一个列设置新值
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="id">编号</param>
		/// <param name="parameters">列和值（一一对应）</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
			
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Unlike the read methods, write methods add their audit entry only after the
					// update succeeds. A failed update therefore leaves only the exception log
					// entries.
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// A single manager instance serves the log lookup and the update, so
							// both run on the same open business connection.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);
							// The update log is built before SetProperty runs, so it is computed
							// against the row as stored before this change.
							string itemUpdateLog = tShopCountManager.GetUpdateLog(id, parameters);
							// The result is the manager's affected-row count for this one id. It
							// stays 0 if the manager reports no update.
							result = tShopCountManager.SetProperty(id, parameters);
							// The audit text combines the id with the log captured before the
							// update.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01",
								MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + itemUpdateLog);
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 指定前提条件的设置
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="whereParameter">前提条件</param>
		/// <param name="parameters">列和值（一一对应）</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);
							// The where pair is resolved to an id through GetProperty, and only
							// that single returned string is used. SetProperty03 is the variant
							// that fetches and updates every matching id.
							string id = tShopCountManager.GetProperty(whereParameter, tShopCountEntity.FieldId);
							// As in SetProperty01, the log is taken before the write so it
							// reflects the stored values.
							string itemUpdateLog = tShopCountManager.GetUpdateLog(id, parameters);
							result = tShopCountManager.SetProperty(id, parameters);
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02",
								MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + itemUpdateLog);
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 指定前提条件的设置
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="whereParameters">前提条件（and）</param>
		/// <param name="parameters">列和值（一一对应）</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);
							// All matching ids are fetched up front. Each row is then logged,
							// updated and audited in turn. result sums the per-row counts: for
							// example, three matching rows each reporting 1 give 3.
							string[] ids = tShopCountManager.GetProperties(whereParameters, tShopCountEntity.FieldId);
							// No transaction is begun in this method, so each SetProperty call
							// stands alone. If the second of three rows throws, this method does
							// not undo the first row's update.
							foreach (string id in ids)
							{
								string itemUpdateLog = tShopCountManager.GetUpdateLog(id, parameters);
								result += tShopCountManager.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03",MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + itemUpdateLog);
							}
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 指定前提条件的设置
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="name">名称</param>
		/// <param name="values">值</param>
		/// <param name="parameter">参数</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
			
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// The transaction starts before the id lookup. The lookup, every
							// update and the commit therefore share one business transaction, and
							// any exception reaches the catch below, which rolls it back.
							dbHelperBusi.BeginTransaction();
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);
							// This selects the ids of rows whose name column holds one of the
							// values. Every such row receives the same single pair.
							string[] ids = tShopCountManager.GetProperties(name, values, tShopCountEntity.FieldId);
							foreach (string id in ids)
							{
								string itemUpdateLog = tShopCountManager.GetUpdateLog(id, parameter);
								result += tShopCountManager.SetProperty(id, parameter);
								// Audit entries are written through dbHelper, which is not part of
								// the transaction begun on dbHelperBusi.
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04",
									MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + itemUpdateLog);
							}
							// The commit is reached only after the loop has processed every id.
							dbHelperBusi.CommitTransaction();
						}
						catch (Exception error)
						{
							// The rollback runs before the error is logged and rethrown, so the
							// business changes from this call are undone first.
							dbHelperBusi.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 指定前提条件的设置
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="name">名称</param>
		/// <param name="values">值</param>
		/// <param name="parameters">参数</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// Unlike SetProperty03, this overload wraps the lookup and all the
							// updates in a single business transaction.
							dbHelperBusi.BeginTransaction();
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);
							string[] ids = null;
							// The comparison is case-insensitive because of ToLower, so "Id", "ID"
							// and "id" all take the direct path. A null name throws
							// NullReferenceException here, inside the try, which triggers the
							// rollback.
							if (name.ToLower() != "id")
								ids = tShopCountManager.GetProperties(name, values, tShopCountEntity.FieldId);
							else
								ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
							foreach (string id in ids)
							{
								// Each row's update log is taken before its update, inside the
								// same transaction.
								string itemUpdateLog = tShopCountManager.GetUpdateLog(id, parameters);
								// The same parameter list is applied to every id, and the per-row
								// counts are added to result.
								result += tShopCountManager.SetProperty(id, parameters);
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05",
									MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + itemUpdateLog);
							}
							dbHelperBusi.CommitTransaction();
						}
						catch (Exception error)
						{
							dbHelperBusi.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region 设置批量属性 指定ID或者按业务进行批量更新 int SetBatchProperties(...)
		/// <summary>
		/// 指定IDS进行批量更新
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="ids">对象ID</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">更新列值</param>
		/// <returns>累计更新数量</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// A null ids or updateValues array makes string.Join throw here, before any connection
			// or transaction is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties" + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + 
				"），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// One start entry is audited before any work is done, and each row gets its
					// own audit entry inside the loop.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);
							// ids and updateValues are paired by position, so their lengths must
							// match. For example, three ids with two values are rejected here,
							// before any row is updated or any transaction begins.
							if (!((ids.Length) == (updateValues.Length))) {
									Exception ErrorStandInfo = new
											Exception("源键值数组与更新键值数组数量不符");
									// The mismatch is logged once here. The throw then passes
									// through the catch blocks below, which log it again.
									BaseExceptionManager.LogException(dbHelper, userInfo, ErrorStandInfo);
									throw ErrorStandInfo;
							}
							// The transaction is begun only after the length check has passed.
							dbHelperBusi.BeginTransaction();
							// updateValueIndex keeps ids[i] paired with updateValues[i]. For
							// example, ids {"a","b"} with field F and values {"1","2"} set F=1 on
							// row a and F=2 on row b.
							int updateValueIndex = 0;
							foreach (string id in ids)
							{
								// The per-row log is built from the same single pair that is
								// written next, and it is taken before the write.
								string itemUpdateLog = tShopCountManager.GetUpdateLog(id,
									new KeyValuePair<string, object>(updateField, updateValues[updateValueIndex]));
								result += tShopCountManager.SetProperty(id,
									new KeyValuePair<string, object>(updateField, updateValues[updateValueIndex]));
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性",
									MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + itemUpdateLog);
								// The index advances once per id, so it always matches the
								// position of the id in the foreach.
								updateValueIndex++;
							}
							// The commit happens only after every id has been processed. Any
							// exception along the way rolls back all of them.
							dbHelperBusi.CommitTransaction();
						}
						catch (Exception error)
						{
							dbHelperBusi.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 指定Codes进行批量更新
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="codes">对象编码</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">更新列值</param>
		/// <returns>累计更新数量</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + 
				"），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);
							// Unlike SetBatchProperties, there is no length check. If updateValues
							// is shorter than codes, indexing throws IndexOutOfRangeException once
							// the index passes its end, and the catch below rolls back. Any
							// surplus values are ignored.
							dbHelperBusi.BeginTransaction();
							int updateValueIndex = 0;
							foreach (string code in codes)
							{
								// Each row is addressed by the code column through the manager's
								// where-pair SetProperty. No id lookup or pre-update log is made.
								result += tShopCountManager.SetProperty(new KeyValuePair<string, object>(tShopCountEntity.FieldCode, code),
									new KeyValuePair<string, object>(updateField, updateValues[updateValueIndex]));
								// Because no update log was captured, the audit text records only
								// the code, the field and the new value.
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性",
									MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[updateValueIndex]);
								updateValueIndex++;
							}
							dbHelperBusi.CommitTransaction();
						}
						catch (Exception error)
						{
							dbHelperBusi.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region 取得指定多列值 string[] GetProperties...
		/// <summary>
		/// 获取某一对象及指定属性
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="fieldName">字段名</param>
		/// <param name="values">目标值,格式如(11111,22222,444）</param>
		/// <param name="targetField">要获取属性的字段名</param>
		/// <returns>targetField指定字段的值</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01" + "，根据条件：" + fieldName + " in (" + 
			    string.Join(",", values) + ")，获取列数组：" + targetField);
				
			string[] result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// values is passed to the manager unchanged, and one result string is
							// returned per row the manager finds.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);result = tShopCountManager.GetProperties(fieldName, values, targetField);
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 获取某一对象及指定属性
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="whereParameters">前提条件（and）</param>
		/// <param name="targetField">要获取属性的字段名</param>
		/// <returns>targetField指定字段的值</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			
			string[] result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// All where pairs go to the manager together. The returned array holds
							// the targetField values of the matching rows.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);result = tShopCountManager.GetProperties(whereParameters, targetField);
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region 更新记录 string Add...
		/// <summary>
		/// 新增实体
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="entity">tShopCountEntity实体类</param>
		/// <param name="statusCode">操作状态码</param>
		/// <param name="statusMessage">操作状态信息</param>
		/// <returns>返回刚新建数据的Id</returns>
		public string Add(BaseUserInfo userInfo, tShopCountEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" +  MethodInfo.GetCurrentMethod().Name);
			
			// The result stays empty until AddEntity returns.
			string result = string.Empty;
			// statusCode is set first so it has a value on every path. statusMessage is assigned
			// only on success, which the compiler allows because every failure rethrows.
			statusCode = String.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);
							// The id AddEntity returns is both the method's result and part of the
							// audit text below.
							result = tShopCountManager.AddEntity(entity);
							// The enum value is reported by its name string, then turned into a
							// message by the manager.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = tShopCountManager.GetStateMessage(statusCode);
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体",
								MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="entity">tShopCountEntity实体类</param>
		/// <param name="statusCode">操作状态码</param>
		/// <param name="statusMessage">操作状态信息</param>
		/// <returns>更新记录条数</returns>
		public int Update(BaseUserInfo userInfo, tShopCountEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" +  MethodInfo.GetCurrentMethod().Name);
			
			int result = 0;
			statusCode = String.Empty;
			// Declared outside the using blocks. It is filled only inside the business try.
			string itemUpdateLog = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);
							// The update log is computed before UpdateEntity, so it compares the
							// stored row with the incoming entity rather than with itself.
							itemUpdateLog = tShopCountManager.GetUpdateLog(entity);
							// The result is the row count the manager reports for this entity.
							result = tShopCountManager.UpdateEntity(entity);
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = tShopCountManager.GetStateMessage(statusCode);
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新",
								MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + itemUpdateLog);
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region 设置删除状态 int SetDeleted...
		/// <summary>
		/// 设置删除状态
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="id">编号</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01" + "，Id（" + id + "）");
			
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// For soft deletes the audit entry is written first, before the business
					// connection is even opened, so it exists even if the delete fails.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01",
						MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// The manager's SetDeleted is called with the id and false, and its
							// count is returned.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);result = tShopCountManager.SetDeleted(id, false);
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 设置删除状态
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="parameter">参数</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// A null parameter.Value throws NullReferenceException at ToString before any
			// connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// The audit text repeats the key=value condition and is written before the
					// delete runs.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02",
						MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// The single pair is wrapped in a one-element array so the manager's
							// condition-array overload can be reused.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);result = tShopCountManager.SetDeleted(new KeyValuePair<string, object>[]{parameter});
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 设置删除状态
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="parameters">参数</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
			
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// The audit entry records the formatted condition list before the business
					// work starts.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03",
						MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// The list goes to the manager together with false. Unlike the array
							// overload used above, the manager receives the flag here.
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);result = tShopCountManager.SetDeleted(parameters, false);
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 按编码设置删除标记
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="code">编码</param>
		/// <returns>影响行数</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode" + "，Code（" + code + "）");
			
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);
							// The code condition is wrapped in a one-element array, the same way
							// as in the key/value overload.
							result = tShopCountManager.SetDeleted(new KeyValuePair<string, object>[]{new KeyValuePair<string, object>(tShopCountEntity.FieldCode, code)});
							// Unlike the other SetDeleted overloads, this one audits after the
							// delete succeeds, so a failure leaves no audit entry.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态",	MethodInfo.GetCurrentMethod(), "编号：" + code);
						}
						catch (Exception error)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region 批量处理 string BatchAdd, int BatchUpdate, int BatchSetDelete...
		/// <summary>
		/// 批量新增
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="entities">tShopCountEntity对象数组</param>
		/// <param name="statusCode">操作状态号</param>
		/// <param name="statusMessage">操作状态信息</param>
		/// <returns>最后新增数据的Id</returns>
		public string BatchAdd(BaseUserInfo userInfo, tShopCountEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
			
			// result is overwritten on each iteration. It ends as the id of the last added entity,
			// or stays an empty string when entities is empty.
			string result = string.Empty;
			statusCode = String.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							// A single transaction covers every insert. If any AddEntity call
							// fails, all of them are rolled back.
							dbHelperBusi.BeginTransaction();
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);
							foreach (tShopCountEntity entity in entities)
							{
								result = tShopCountManager.AddEntity(entity);
								// Each new id gets its own audit entry. These entries go through
								// dbHelper, not through the business transaction.
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, 
								    "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
							}
							// The status is set once, after all inserts have succeeded, and before
							// the commit.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = tShopCountManager.GetStateMessage(statusCode);
							dbHelperBusi.CommitTransaction();
						}
						catch (Exception error)
						{
							dbHelperBusi.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 批量更新
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="entities">tShopCountEntity对象数组</param>
		/// <param name="statusCode">操作状态号</param>
		/// <param name="statusMessage">操作状态信息</param>
		/// <returns>更新影响行数</returns>
		public int BatchUpdate(BaseUserInfo userInfo, tShopCountEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
			
			int result = 0;
			statusCode = String.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							dbHelperBusi.BeginTransaction();
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);
							foreach (tShopCountEntity entity in entities)
							{
								// Each entity's update log is taken before its own update, inside
								// the transaction.
								string itemUpdateLog = tShopCountManager.GetUpdateLog(entity);
								// The row counts are summed across entities. For example, two
								// entities that each update one row give 2.
								result += tShopCountManager.UpdateEntity(entity);
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体",
									MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + itemUpdateLog);
							}
							// OKUpdate is reported even when the summed count is 0.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = tShopCountManager.GetStateMessage(statusCode);
							dbHelperBusi.CommitTransaction();
						}
						catch (Exception error)
						{
							dbHelperBusi.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 批量设置删除状态
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="ids">编号数组</param>
		/// <returns>影响行数</returns>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// A null ids array throws in string.Join here, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete" + "，批量设置删除标志 ids：" + string.Join(",", ids));
			
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// The batch is audited once, with all ids joined, before the delete runs.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态",
						MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);
							// The transaction wraps the single manager call that flags the whole
							// id array.
							dbHelperBusi.BeginTransaction();
							result = tShopCountManager.SetDeleted(ids, false);
							dbHelperBusi.CommitTransaction();
						}
						catch (Exception error)
						{
							dbHelperBusi.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 批量设置删除状态
		/// </summary>
		/// <param name="userInfo">操作员信息</param>
		/// <param name="codes">编码数组</param>
		/// <returns>影响行数</returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes" + "，Code：" + string.Join(",", codes));
			
			int result = 0;
			// Declared outside the using blocks. It is filled from the codes by the lookup below.
			string[] ids = null; 
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusi = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelperBusi.Open(BusinessDbConnection);
							tShopCountManager tShopCountManager = new tShopCountManager(dbHelperBusi, userInfo);
							// Codes are resolved to ids before BeginTransaction, so only the
							// delete itself runs inside the transaction.
							ids = tShopCountManager.GetProperties(tShopCountEntity.FieldCode, codes, tShopCountEntity.FieldId);
							dbHelperBusi.BeginTransaction();
							// The resolved ids go to the same array overload that BatchSetDelete
							// uses.
							result = tShopCountManager.SetDeleted(ids, false);
							dbHelperBusi.CommitTransaction();
							// The audit is written after the commit and lists the resolved ids
							// rather than the codes that were passed in.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态",
						              	MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
						}
						catch (Exception error)
						{
							dbHelperBusi.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, error);
							throw error;
						}
						finally
						{
							dbHelperBusi.Close();
						}
					}
				}
				catch (Exception error)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, error);
					throw error;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			// The result is the count reported by the manager's SetDeleted for the resolved ids.
			return result;
		}
		#endregion
	}
}
