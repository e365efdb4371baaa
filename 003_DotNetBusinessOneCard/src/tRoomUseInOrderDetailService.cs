/*
 * Exposes read and write operations on one entity table as service calls. Every method follows the
 * same sequence: it times itself with StartDebug/EndDebug, writes a text log line, and opens a
 * user-center helper for audit entries and exception records. Inside that, it opens a business
 * helper, on which a tRoomUseInOrderDetailManager does the actual query or update (DbLogic does
 * the paging). The helpers are opened outer-then-inner and closed inner-then-outer in finally
 * blocks. Some of the multi-row writes run inside a business transaction, while the audit entries
 * go through the user-center helper, where no transaction is begun.
 */
using System;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	using DotNet.Business;

	//// <summary>
	/// 账单明细
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults=true) ]
	public class tRoomUseInOrderDetailService:MarshalByRefObject,ItRoomUseInOrderDetailService,ItRoomUseInOrderDetailServiceAuto
	{
		/// <summary>
		/// Used only as the service label in the BaseLogManager audit entries and the LogUtil text
		/// lines, so entries from this class can be told apart from those of other services.
		/// </summary>
		private string serviceName = "tRoomUseInOrderDetail";
		/// <summary>
		/// Read from BaseSystemInfo once, when the instance is built, so a later change to
		/// BaseSystemInfo is not seen by an existing instance. Every method opens its audit and
		/// exception helper with this string.
		/// </summary>
		readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		/// <summary>
		/// Like the field above, captured at construction. It is the connection on which every
		/// manager call and the paging query run.
		/// </summary>
		readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
		/// <summary>
		/// 取数据，根据查询条件，分页取数据表
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="fieldName">查询列名，多个列用逗号分隔</param>
		/// <param name="values">查询列内容，与列名一一对应</param>
		/// <returns>查询出的数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// The value returned here must be handed back to EndDebug at the end of the method.
			// Because exceptions leave the method before that call, only successful calls reach
			// EndDebug.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Runs before any try block, so a null userInfo or a null values array throws here,
			// and nothing is recorded through BaseExceptionManager.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName +" in (" + string.Join(",", values ) + ")");
			// Only a placeholder named after the entity table. On success it is replaced by the
			// table the manager returns, so callers never receive this instance unless the manager
			// call is skipped.
			DataTable dataTable = new DataTable(tRoomUseInOrderDetailEntity.TableName);
			// The user-center helper is the outer resource. It must be open before the audit entry
			// is written and before the business work starts, because both catch blocks record
			// failures through it.
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// The audit entry is written before the business query, so the call is
					// recorded even when the query later fails.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
					// The business helper is created with its own database type, which can differ
					// from the user-center type, so the two connections are independent objects.
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// This overload always sorts by FieldSortCode; the caller cannot
							// choose the order. fieldName and values are passed through unchanged
							// as the condition.
							dataTable = manager.GetDataTable(fieldName, values, tRoomUseInOrderDetailEntity.FieldSortCode);
							// Re-sets the name so that the returned table carries the entity table
							// name, whatever name the manager's table had.
							dataTable.TableName = tRoomUseInOrderDetailEntity.TableName;
						}
						catch (Exception ex)
						{
							// Records failures from the business work through the still-open
							// user-center helper. The rethrown exception then reaches the outer
							// catch below, which records it a second time.
							BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							// The business connection is closed on both success and failure before
							// control returns to the outer block. The surrounding using statement
							// also disposes the helper.
							dbHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// Catches failures from opening the user-center connection, from the audit
					// entry, and exceptions rethrown by the inner block.
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					// Closed last, after the business helper, which reverses the order in which
					// the two were opened.
					userCenterDbHelper.Close();
				}
			}

			// Reached only when no exception escaped the blocks above.
			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
		    return dataTable;
		}

		//// <summary>
		/// 获取数据，根据查询条件，取数据表
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="selectField">要查询的列，以逗号分隔，如果为null，则查询全部列</param>
		/// <param name="whereSql">查询条件，不包含 Where</param>
		/// <param name="sort">排序，不包含 Order By</param>
		/// <returns></returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// selectField, whereSql and sort are concatenated into the text log as given, so a
			// null value appears as an empty segment.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql +"，排序：" + sort );
			// A null or empty sort falls back to the entity's sort column. For example, sort ""
			// becomes FieldSortCode, while sort "Id DESC" is passed on unchanged.
			if (string.IsNullOrEmpty(sort)) 
			{
				sort = tRoomUseInOrderDetailEntity.FieldSortCode;
			}
			DataTable dataTable = new DataTable(tRoomUseInOrderDetailEntity.TableName);
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// whereSql is handed to the manager as a condition string without a
							// WHERE keyword, and a null selectField is documented as meaning all
							// columns.
							dataTable = manager.GetDataTable(selectField, whereSql, sort);
							dataTable.TableName = tRoomUseInOrderDetailEntity.TableName;
						}
						catch (Exception ex)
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
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
		}
		
		//// <summary>
		/// 获取数据，根据查询条件，取数据表
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="selectField">要查询的列，以逗号分隔，如果为null，则查询全部列</param>
		/// <param name="parameters">查询条件，每个添加元素格式为“元素名=元素值”，如果是String型，自动加单引号，如果为null，则查询全部</param>
		/// <param name="sort">排序，不包含 Order By</param>
		/// <returns></returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, 
		    string selectField = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // ConvertUtil.ParametersToString renders the key/value list for the text log only; the
            // list itself is passed to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) +"，排序：" + sort );
			// Same fallback as the whereSql overload: an empty sort becomes FieldSortCode before
			// the query runs.
			if (string.IsNullOrEmpty(sort)) 
			{
				sort = tRoomUseInOrderDetailEntity.FieldSortCode;
			}
			DataTable dataTable = new DataTable(tRoomUseInOrderDetailEntity.TableName);
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// The manager overload takes selectField first and the parameter list
							// second, which is the reverse of this method's signature.
							dataTable = manager.GetDataTable(selectField, parameters, sort);
							dataTable.TableName = tRoomUseInOrderDetailEntity.TableName;
						}
						catch (Exception ex)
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
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
		
		}

		//// <summary>
        /// 获取数据，根据查询条件，分页取数据表
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序，不包含 Order By</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">要查询的列，以逗号分隔，如果为null，则查询全部列</param>
		/// <param name="whereSql">查询条件，不包含 Where</param>
        /// <param name="group">分组字段</param>
		/// <returns></returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // pageIndex is logged but pageSize is not, so the text log alone does not show the
            // page size that was requested.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
			DataTable dataTable = new DataTable(tRoomUseInOrderDetailEntity.TableName);
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							// Bypasses the manager and calls DbLogic directly with the table name
							// and the Id column, which DbLogic receives alongside sort and the
							// paging values. Unlike the other table overloads, sort is not
							// defaulted here, so the caller's value, including null, reaches
							// DbLogic. recordCount is filled by DbLogic; on an exception the
							// caller gets no count.
							dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tRoomUseInOrderDetailEntity.TableName, tRoomUseInOrderDetailEntity.FieldId, sort,
							    pageIndex, pageSize, selectField, whereSql, group);
							// Same renaming as in the other table methods, so paged and unpaged
							// results carry the same table name.
							dataTable.TableName = tRoomUseInOrderDetailEntity.TableName;
						}
						catch (Exception ex)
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
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
		}

		//// <summary>
		/// 取实体
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="id"></param>
		/// <returns></returns>
		public tRoomUseInOrderDetailEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
			// Starts as null and is replaced by whatever the manager returns for the id.
			tRoomUseInOrderDetailEntity entity = null;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// The id goes to the manager unchanged; no check for null or empty
							// happens in this method.
							entity = manager.GetEntity(id);
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return entity;
		}
		
		//// <summary>
		/// 取实体
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="code">编号</param>
		/// <returns></returns>
		public tRoomUseInOrderDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
			// Same null start as GetEntity; the result depends only on the manager's lookup by
			// code.
			tRoomUseInOrderDetailEntity entity = null;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// Looks up by the code column rather than by Id, through a separate
							// manager method.
							entity = manager.GetEntityByCode(code);
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return entity;
		}
		
		//// <summary>
		/// 根据编号取Id
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="code">编号</param>
		/// <returns></returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
			// Left unassigned on purpose: every path that reaches the return passes through the
			// assignment inside the try or leaves by an exception, which satisfies definite
			// assignment.
			string id;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
						    tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// Reads the Id column of the row whose Code column equals code. If
							// several rows share a code, which Id comes back is decided by
							// manager.GetProperty.
							id = manager.GetProperty(new KeyValuePair<string, object>(tRoomUseInOrderDetailEntity.FieldCode, code), tRoomUseInOrderDetailEntity.FieldId);
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return id;
		}
		
		//// <summary>
		/// 根据编号取名称
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="code">编号</param>
		/// <returns></returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
			string name;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
						    tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// Same single-value lookup as GetIdByCode, but returns the Name column
							// for the matching Code.
							name = manager.GetProperty(new KeyValuePair<string, object>(tRoomUseInOrderDetailEntity.FieldCode, code), tRoomUseInOrderDetailEntity.FieldName);
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return name;
		}
		
		//// <summary>
		/// 根据 Id 获取名称
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="Id"></param>
		/// <returns></returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
			string name;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// Matches on the Id column instead of Code, then reads the Name
							// column.
							name = manager.GetProperty(new KeyValuePair<string, object>(tRoomUseInOrderDetailEntity.FieldId, Id), tRoomUseInOrderDetailEntity.FieldName);
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return name;
		}
		
		//// <summary>
		/// 根据Id取列值
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="id"></param>
		/// <param name="targetField"></param>
		/// <returns></returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
			string value;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// targetField is any column name the caller chooses, passed through
							// unchanged; the match is always on the Id column.
							value = manager.GetProperty(new KeyValuePair<string, object>(tRoomUseInOrderDetailEntity.FieldId, id), targetField);
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}
		
		//// <summary>
		/// 根据条件取列值
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="parameter">参数</param>
		/// <param name="targetField"></param>
		/// <returns></returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // parameter.Value must not be null, because ToString is called on it here, before any
            // try block.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			string value;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// The caller's key/value pair is the whole condition, so any column
							// can be matched, not only Id or Code.
							value = manager.GetProperty(parameter, targetField);
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		//// <summary>
		/// 根据条件取列值
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="parameters">参数集合</param>
		/// <param name="targetField"></param>
		/// <returns></returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The text log shows the whole condition list, while the audit entry below only
            // carries the fixed label.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			string value;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// All pairs in the list form one condition, and a single column value
							// is returned.
							value = manager.GetProperty(parameters, targetField);
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}
		
		//// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">用户座席信息</param>
		/// <param name="id">Id</param>
		/// <param name="parameters">参数集合</param>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The parameter list appears twice in the records: in this text line, and, as the
            // update log computed below, in the audit entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
					userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike the read methods, no audit entry is written before the business work.
                    // The entry is written only after the update succeeds, so a failed update
                    // leaves only the exception record.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
                        try
                        {
							dbHelper.Open(BusinessDbConnection);
                            tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
                            // Called before SetProperty, so any values it reads from the row are
                            // those from before the change.
                            string log = manager.GetUpdateLog(id, parameters);

                            // result is the manager's return value for this single Id and is
                            // passed straight back to the caller.
                            result = manager.SetProperty(id, parameters);

                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
		}
		
		//// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">用户座席信息</param>
		/// <param name="whereParameter">条件属性</param>
		/// <param name="parameters">设置列属性集合</param>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // ConvertUtil.ParametersToString has overloads for a single pair and for a list; both
            // are used on this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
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
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// Turns the condition into one Id through GetProperty, so only that
							// single Id is updated even when several rows match. For example, a
							// pair (Code, "A01") that resolves to Id "17" updates row 17 alone.
							string whereValue = manager.GetProperty(whereParameter, tRoomUseInOrderDetailEntity.FieldId);
							// Built from the resolved Id before the update, in the same order as
							// SetProperty01.
							string log = manager.GetUpdateLog(whereValue, parameters);

							result = manager.SetProperty(whereValue, parameters);

							// The audit text records the resolved Id, not the original condition
							// pair.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + whereValue + ")：" + log);
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
		}

		//// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">用户座席信息</param>
		/// <param name="whereParameters">条件属性集合</param>
		/// <param name="parameters">设置列属性集合</param>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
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
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
                            // Resolves the condition list to every matching Id, unlike
                            // SetProperty02, which resolves to a single Id.
                            string[] whereValues = manager.GetProperties(whereParameters, tRoomUseInOrderDetailEntity.FieldId);
                            // No transaction is begun in this overload, so rows updated before a
                            // failing row are not rolled back by this method. An empty Id array
                            // leaves result at 0.
                            foreach (string whereValue in whereValues)
							{
								string log = manager.GetUpdateLog(whereValue, parameters);

								// result sums the per-row return values. For example, three
								// matched Ids that each return 1 give 3.
								result += manager.SetProperty(whereValue, parameters);

								// One audit entry is written per Id, each immediately after that
								// row's update.
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + whereValue + ")：" + log);
							}
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
		}
		
		//// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">用户座席信息</param>
		/// <param name="name">条件列名，如果为Id，则由系统查询实际 Id</param>
		/// <param name="values">条件列值集合</param>
		/// <param name="parameter">设置列属性</param>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // string.Join on values runs outside any try block, so a null values array throws
            // before anything is recorded.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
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
						    // The transaction starts before the Id lookup, so both the lookup and
						    // every update run on the same transactional connection.
						    dbHelper.BeginTransaction();
						    tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
						    // Always resolves the Ids through the name column, even when name is
						    // the Id column itself; SetProperty05 has a shortcut for that case.
						    string[] whereValues = manager.GetProperties(name, values, tRoomUseInOrderDetailEntity.FieldId);
							foreach (string whereValue in whereValues)
							{
								// Uses the single-pair overloads of GetUpdateLog and SetProperty,
								// matching this method's single parameter.
								string log = manager.GetUpdateLog(whereValue, parameter);

								result += manager.SetProperty(whereValue, parameter);

								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + whereValue + ")：" + log);
							}
						    // Committed only after all rows are updated, so the updates either all
						    // commit or all roll back together.
						    dbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
						    // Undoes every row update made in this call. The audit entries already
						    // written go through the user-center helper, where no transaction was
						    // begun, so they are not covered by this rollback.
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
		}
		
		//// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">用户座席信息</param>
		/// <param name="name">条件列名，如果为Id，则由系统查询实际 Id</param>
        /// <param name="values">条件列值集合</param>
		/// <param name="parameters">设置列属性集合</param>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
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
						    dbHelper.BeginTransaction();
						    tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
                            string[] whereValues = null;
							// The check ignores case, so "Id", "ID" and "id" all skip the lookup
							// and treat values as Ids directly. Any other column name is resolved
							// to Ids first.
							if (name.ToLower() != "id") {
							    whereValues = manager.GetProperties(name, values, tRoomUseInOrderDetailEntity.FieldId);
							} else {
							    // Converts each value to its string form and keeps nulls as null.
							    // For example, values {5, null} become {"5", null}, and each
							    // element is then used as an Id in the loop below.
							    whereValues = Array.ConvertAll(values, value => value == null ? null : value.ToString());
							}
                            // A null Id from the conversion above is passed to GetUpdateLog and
                            // SetProperty as is.
                            foreach (string whereValue in whereValues)
							{
								string log = manager.GetUpdateLog(whereValue, parameters);

								result += manager.SetProperty(whereValue, parameters);

								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + whereValue + ")：" + log);
							}
						    // As in SetProperty04, a single commit covers every row, and the catch
						    // rolls back all of them.
						    dbHelper.CommitTransaction();
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
		}

		//// <summary>
		/// 手工批量 Id 更新指定列
		/// </summary>
		/// <param name="userInfo">用户座席信息</param>
		/// <param name="ids">Id数组</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">与 Id 数组对应的更新值</param>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // string.Join is applied to ids and to updateValues outside any try block, so either
            // array being null throws before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids ) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues ) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// A start entry is written before the work, so the attempt is audited even if
					// the length check below fails.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// The two arrays are paired by position, so their lengths must match.
							// For example, three ids with two values throw here, before any row is
							// touched.
							if (ids.Length != updateValues.Length)
							{
							    Exception ex = new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
								throw ex;
							}
							// The transaction begins only after the length check, and it covers
							// every per-row update in the loop.
							dbHelper.BeginTransaction();
							// iIndex walks updateValues in step with ids. For example, ids
							// {"a","b"} and values {"x","y"} set "x" on row a and "y" on row b.
							int iIndex = 0;
							foreach (string id in ids)
							{
								string log = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[iIndex]));
                                // result accumulates the manager's per-row return values. With the
                                // two-row example above and a return of 1 per row, the method
                                // returns 2.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[iIndex]));
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
								iIndex = iIndex + 1;
							}
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
		}
		
		//// <summary>
		/// 手工批量编号更新指定列编号
		/// </summary>
		/// <param name="userInfo">用户座席信息</param>
		/// <param name="codes">编号数组</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">与编号数组对应的更新值</param>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // As in SetBatchProperties, codes and updateValues must be non-null, because they are
            // joined here outside any try block.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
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
						    tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// Unlike SetBatchProperties, there is no length check here.
							// updateValues is read by position for each code, and any exception
							// inside the loop rolls back the updates made so far.
							dbHelper.BeginTransaction();
							int iIndex = 0;
							foreach (string code in codes)
							{
							    // Updates by matching the Code column directly through the pair
							    // overload of SetProperty; no Id is resolved and no update log is
							    // computed first.
							    result += manager.SetProperty(new KeyValuePair<string, object>(tRoomUseInOrderDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[iIndex]));
								// Because no update log was taken, the audit text carries only the
								// code, the column name and the new value.
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" +code+ ")，字段（" + updateField +"）：" + updateValues[iIndex]);
								iIndex = iIndex + 1;
							}
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
		}

		//// <summary>
		/// 根据条件取列值数组
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="fieldName">查询列名，多个列用逗号分隔</param>
		/// <param name="values">查询列内容，与列名一一对应</param>
		/// <param name="targetField"></param>
		/// <returns></returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // values is joined for the log outside the try block, so a null array throws before
            // any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values ) + ")，获取列数组：" + targetField);
			string[] value;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// Returns every value of targetField found for rows whose fieldName
							// column matches one of values.
							value = manager.GetProperties(fieldName, values, targetField);
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}

			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}

		//// <summary>
		/// 根据条件取列值数组
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="whereParameters">参数集合</param>
		/// <param name="targetField"></param>
		/// <returns></returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			string[] value;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// The whole parameter list acts as a single condition, and the result
							// holds the targetField values of every matching row.
							value = manager.GetProperties(whereParameters, targetField);
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return value;
		}
		
		//// <summary>
		/// 新增实体
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="entity"></param>
		/// <param name="statusCode">状态代码</param>
		/// <param name="statusMessage">状态描述</param>
		public string Add(BaseUserInfo userInfo, tRoomUseInOrderDetailEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
			// Starts empty and becomes the Id string returned by AddEntity. Callers only see it
			// when the insert succeeds.
			string result = string.Empty;
			// statusCode is set early to satisfy the out-parameter rule. statusMessage is assigned
			// only on success, which the compiler accepts because every failure path throws.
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
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// The returned Id is also used in the audit text written below, after
							// the insert.
							result = manager.AddEntity(entity);
							// The status code is the OKAdd enum value as a string, and its message
							// is looked up through the manager.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		//// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="entity"></param>
		/// <param name="statusCode">状态代码</param>
		/// <param name="statusMessage">状态描述</param>
		public int Update(BaseUserInfo userInfo, tRoomUseInOrderDetailEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
			int result = 0;
			statusCode = string.Empty;
			string log = string.Empty;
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
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// Taken before UpdateEntity, so any values it reads from the stored
							// row are those from before the change.
							log = manager.GetUpdateLog(entity);
							// result is the manager's return value for this single entity.
							result = manager.UpdateEntity(entity);
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// entity.Id is formatted into the audit entry only after the update
							// succeeded.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		//// <summary>
		/// 设置删除状态
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="id"></param>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
			int result = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// Audited before the business work, like the read methods, so a failing call
					// is still recorded.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）"); 
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// Marks the row by Id. The second argument is passed as false here,
							// and SetDeleted03 and both batch methods pass the same value.
							result = manager.SetDeleted(id, false);
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		//// <summary>
		/// 设置删除状态
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="parameter">条件属性</param>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// parameter.Value must not be null, because ToString is called on it here and again in
			// the audit line, before the work starts.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件："+parameter.Key+"="+parameter.Value.ToString());
			int result = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString()); 
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// Uses the single-pair overload, which takes no second argument,
							// unlike the Id and list overloads.
							result = manager.SetDeleted(parameter);
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		//// <summary>
		/// 设置删除状态
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="parameters">条件属性集合</param>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
			int result = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// The audit entry carries the rendered condition list and is written before
					// the business work.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters)); 
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// The whole list forms one condition, with the same false argument as
							// the Id overload.
							result = manager.SetDeleted(parameters, false);
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		//// <summary>
		/// 设置删除状态
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="code">编号</param>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
			int result = 0;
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
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// Reuses the single-pair overload with the Code column as the key.
							result = manager.SetDeleted(new KeyValuePair<string, object>(tRoomUseInOrderDetailEntity.FieldCode, code));
							// Unlike the other SetDeleted overloads, the audit entry is written
							// after the work, so a failed call leaves only the exception record.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code); 
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		//// <summary>
		/// 手工批量增加
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="entities"></param>
		/// <param name="statusCode">状态代码</param>
		/// <param name="statusMessage">状态描述</param>
		public string BatchAdd(BaseUserInfo userInfo, tRoomUseInOrderDetailEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
			string result = string.Empty;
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
							// One transaction covers every insert in the array, so a failure on
							// any entity rolls back all of them.
							dbHelper.BeginTransaction();
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							foreach (tRoomUseInOrderDetailEntity entity in entities)
							{
								// result is overwritten on each pass, so only the Id of the last
								// entity is returned. For example, three inserts returning "1",
								// "2" and "3" give "3". An empty array returns string.Empty and
								// still reports OKAdd.
								result = manager.AddEntity(entity);
								// One audit entry is written per inserted entity, each carrying
								// that entity's Id.
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
							}
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// The status is set before the commit, so a failing commit throws and
							// the status is never returned.
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		//// <summary>
		/// 手工批量更新
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="entities">实体列表</param>
		/// <param name="statusCode">状态代码</param>
		/// <param name="statusMessage">状态描述</param>
		public int BatchUpdate(BaseUserInfo userInfo, tRoomUseInOrderDetailEntity[] entities, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
			int result = 0;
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
							// The transaction begins before the manager is created; every
							// UpdateEntity call in the loop runs inside it.
							dbHelper.BeginTransaction();
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							foreach (tRoomUseInOrderDetailEntity entity in entities)
							{
								// Computed per entity before its update, in the same order as
								// Update.
								string log = manager.GetUpdateLog(entity);
								// Unlike BatchAdd, the results are summed. For example, two
								// entities that each return 1 give 2.
								result += manager.UpdateEntity(entity);
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
							}
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		//// <summary>
		/// 手工批量设置删除标志
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="ids">ID数组</param>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // ids is joined for the log outside any try block, so a null array throws before
            // anything else happens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
			int result = 0;
			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);
					// The audit entry lists every requested Id and is written before the
					// transaction starts.
					BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids)); 
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);
						    tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							dbHelper.BeginTransaction();
							// The whole Id array goes to the manager in a single call, and its
							// return value becomes the method result directly.
							result = manager.SetDeleted(ids, false);
							dbHelper.CommitTransaction();
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		//// <summary>
		/// 手工按编号批量设置删除标志
		/// </summary>
		/// <param name="userInfo">当前操作用户</param>
		/// <param name="codes">编号数组</param>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
			int result = 0;
			// Declared outside the blocks and filled by the code lookup, so the audit entry below
			// can list the resolved Ids.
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
							tRoomUseInOrderDetailManager manager = new tRoomUseInOrderDetailManager(dbHelper, userInfo);
							// The codes are translated to Ids before the transaction begins, so
							// this lookup runs outside it.
							ids = manager.GetProperties(tRoomUseInOrderDetailEntity.FieldCode, codes, tRoomUseInOrderDetailEntity.FieldId);
							dbHelper.BeginTransaction();
							// Marks the resolved Ids, not the codes, with the same false argument
							// as BatchSetDelete.
							result = manager.SetDeleted(ids, false);
							dbHelper.CommitTransaction();
							// Written only after the commit succeeds. It lists the resolved Ids
							// rather than the codes the caller passed in.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids)); 
						}
						catch (Exception ex)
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
				catch(Exception ex) 
				{  
					BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex );
					throw ex; 
				}
				finally
				{
					userCenterDbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug( MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
	}
}
