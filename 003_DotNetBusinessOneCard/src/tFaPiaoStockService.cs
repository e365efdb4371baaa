/*
 * Exposes adding, updating, property lookup, paged query and delete-flag operations on
 * tFaPiaoStock records as a WCF service, each one a thin wrapper around tFaPiaoStockManager or
 * DbLogic. Every method follows the same sequence: call StartDebug, write a text log line, and
 * open the user-center connection used for operation and exception logging. It then opens a
 * separate business connection on which the actual query or write runs. Exceptions are recorded
 * through the user-center connection and rethrown, and both connections are closed in finally
 * blocks before the value from StartDebug is handed back to EndDebug. Most multi-row writes wrap
 * the business work in a transaction, but the log entries go through the other connection and are
 * not part of it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Reflection;

using DotNet.Utilities;
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tFaPiaoStockService
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class tFaPiaoStockService : MarshalByRefObject, ItFaPiaoStockService, ItFaPiaoStockServiceAuto
	{
		#region 属性
		/// <summary>
		/// Service label passed to every BaseLogManager entry and included in every text log line
		/// except the first GetDataTable overload's; changing it changes the name under which this
		/// class's records appear.
		/// </summary>
		private string serviceName = "tFaPiaoStock";
		/// <summary>
		/// 用户中心数据库连接
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		/// <summary>
		/// 业务数据库连接
		/// </summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
		#endregion

        #region 批量操作
        /// <summary>
        /// Id查询返回数据表 
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">查询字段</param>
        /// <param name="values">字段值数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable( BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The value returned here is handed back to EndDebug at the end; because every failure
            // path rethrows, EndDebug only runs when the call succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// string.Join throws ArgumentNullException when values is null, and a null userInfo
			// fails on RealName, so bad arguments fail no later than this line, before any
			// connection is opened.
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
			// Placeholder table named after the entity; on success it is replaced by the manager's
			// result, and on failure the method throws instead of returning it.
			DataTable table = new DataTable(tFaPiaoStockEntity.TableName);

			// The user-center helper is opened first and stays open around the business helper, so
			// that a failure on the business side can still be written to the exception log
			// through it.
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    dbHelper.Open(this.UserCenterDbConnection);
					// Read methods record the operation before touching business data, so an
					// attempt is logged even when the query that follows fails.
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

					// A second, independent helper of the business database type; its work and the
					// logging above use different connections, so they never share a transaction.
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // The manager is bound to this open business helper and the calling
                            // user for the length of the call; a new one is built on every request
                            // rather than shared.
                            tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// The sort-code column is fixed as the order here; this overload gives
							// the caller no way to choose another sort.
							table = manager.GetDataTable( fieldName, values, tFaPiaoStockEntity.FieldSortCode);
                            // Reset so that clients receive a table named after the entity,
                            // whatever name the table the manager returns carried.
                            table.TableName = tFaPiaoStockEntity.TableName;
						}
						catch (Exception ex)
						{
                            // The exception is recorded through the user-center helper, which is
                            // still open here, and then rethrown; the outer catch receives the
                            // same exception and records it as well.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
                            // Runs on success and on failure alike, so the business connection is
                            // released before the outer block closes the log connection.
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
                    // Closed last, after any exception has been logged through it.
                    dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return table;
		}

        /// <summary>
        /// 按条件查询返回数据表 
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="selectField">返回字段，为空默认为返回实体所有字段</param>
        /// <param name="whereSql">条件，结合Sql参数为替换字段，如返回字段为${Name}，sql传入"where name = @name"</param>
        /// <param name="sort">排序,为空默认为排序码，传入时如i</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable( BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Unlike the first overload, this text log line includes the service name and the full
			// whereSql text as the caller passed it.
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
			// A null or empty sort falls back to the sort-code column; any other value is passed
			// to the manager unchanged.
			if (string.IsNullOrEmpty(sort))
			{
				sort = tFaPiaoStockEntity.FieldSortCode;
			}
			DataTable table = new DataTable(tFaPiaoStockEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
                    dbHelper.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							table = manager.GetDataTable(selectField, whereSql, sort);
                            table.TableName = tFaPiaoStockEntity.TableName;
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
                    dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return table;
		}

		/// <summary>
		/// 按参数查询返回数据表
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="parameters">条件参数列表</param>
		/// <param name="selectField">返回字段，为空默认为返回实体所有字段</param>
		/// <param name="sort">排序,为空默认为排序码</param>
		/// <returns>数据表</returns>
        public DataTable GetDataTable( BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// ConvertUtil.ParametersToString renders the condition list for the text log only; the
			// list itself goes to the manager untouched.
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
			if (string.IsNullOrEmpty(sort))
			{
				sort = tFaPiaoStockEntity.FieldSortCode;
			}
			DataTable table = new DataTable(tFaPiaoStockEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    dbHelper.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// The manager takes selectField first and the parameter list second,
							// the reverse of this method's own parameter order.
							table = manager.GetDataTable(selectField, parameters, sort);
                            table.TableName = tFaPiaoStockEntity.TableName;
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
                    dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return table;
		}
		#region 前台分页查询
		/// <summary>
		/// 获取分页列表
		/// </summary>
		/// <param name="pageSize">页尺寸</param>
		/// <param name="pageIndex">页码</param>
		/// <param name="recordCount">out 总记录数</param>
		/// <param name="group">分组</param>
		/// <param name="sort">排序</param>
		/// <param name="userInfo">操作用户</param>

		/// <returns>分页数据对象</returns>
        public DataTable GetDataTableByPage( BaseUserInfo userInfo, out int recordCount, 
			string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// No sort default is applied here, unlike the other table queries: whatever sort the
			// caller passes, including null, goes straight to DbLogic.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序："+ sort + "，页：" + pageIndex);
			DataTable table = new DataTable(tFaPiaoStockEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
                    dbHelper.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // Paging is done by DbLogic against the entity table, with the primary
                            // key column as the key it is given; recordCount is assigned only by
                            // this call, which is why a failure here can only end in a throw.
                            table = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tFaPiaoStockEntity.TableName, tFaPiaoStockEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            table.TableName = tFaPiaoStockEntity.TableName;
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
                    dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return table;
		}
		#endregion
        #endregion

        #region 实体查询
        /// <summary>
        /// 按主键查询实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键</param>
        /// <returns>实体或者空</returns>
        public tFaPiaoStockEntity GetEntity( BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Single-entity reads follow the same two-connection pattern as the table queries;
            // only the manager call differs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
			tFaPiaoStockEntity entity = null;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open( this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
							businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// Whatever the manager finds for this key is returned as is; entity
							// starts as null, so the caller gets exactly what the manager
							// returned.
							entity = manager.GetEntity(id );
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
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
        /// 按编号查询实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">实体编号</param>
        /// <returns>实体或者空</returns>
        public tFaPiaoStockEntity GetEntityByCode( BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The lookup below is by the code column rather than the id; if several rows share a
            // code, which one comes back is decided by the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tFaPiaoStockEntity entity = null;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
							businessDbHelper.Open( this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							entity = manager.GetEntityByCode(code);
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
					dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
		}
        #endregion

        #region 实体属性查询

        #region 主键查询

        /// <summary>
        /// 按编号查询主键 
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">实体编号</param>
        /// <returns>主键</returns>
        public string GetIdByCode( BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The condition is a single pair on the code column, and the column read is the id.
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务：" + this.serviceName +"，方法：GetIdByCode，根据 Code：" + code + "，获取 Id" );

			string propertyValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// The result is one string, so at most one id is returned even when
							// several rows carry the same code.
							propertyValue = manager.GetProperty(new KeyValuePair<string, object>(tFaPiaoStockEntity.FieldCode, code), tFaPiaoStockEntity.FieldId);
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
                    dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
		}
        #endregion

        #region 名称查询

        /// <summary>
        /// 按编号查询名称 
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">实体编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode( BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code："+ code +"，获取 Name");
			string propertyValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// Same lookup shape as GetIdByCode, but reading the name column; both
							// use the code as the condition key.
							propertyValue = manager.GetProperty(new KeyValuePair<string, object>(tFaPiaoStockEntity.FieldCode, code), tFaPiaoStockEntity.FieldName);
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
                    dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
		}

        /// <summary>
        /// 按主键查询名称 
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="Id">主键</param>
        /// <returns>名称</returns>
        public string GetNameById( BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
			string propertyValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// The condition is on the id column here, so this call and
							// GetProperty(userInfo, Id, FieldName) produce the same lookup.
							propertyValue = manager.GetProperty(new KeyValuePair<string, object>(tFaPiaoStockEntity.FieldId, Id), tFaPiaoStockEntity.FieldName);
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
                    dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
		}
        #endregion

        #region 自定义属性查询

        /// <summary>
        /// 按主键查询自定义属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">获取属性字段</param>
        /// <returns>自定义属性</returns>
        public string GetProperty( BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ："+ id + " ，获取数据列：" + targetField);
			string propertyValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// targetField is passed through as a column name, so the caller
							// chooses which column comes back for the row with this id.
							propertyValue = manager.GetProperty(new KeyValuePair<string, object>(tFaPiaoStockEntity.FieldId, id), targetField);
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
                    dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
		}

		/// <summary>
		/// 按参数查询自定义属性
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="parameter">条件参数</param>
		/// <param name="targetField">返回字段名</param>
		/// <returns>自定义属性</returns>
        public string GetProperty( BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// parameter.Value.ToString() throws NullReferenceException when Value is null, so a
			// null condition value fails in this log line before any database work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() +"，获取数据列：" + targetField);
			string propertyValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// The whole pair is handed on, letting the caller choose both the
							// condition column and the column to read.
							propertyValue = manager.GetProperty(parameter, targetField);
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
                    dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
		}

		/// <summary>
		/// 按参数查询自定义属性
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="parameters">条件参数</param>
		/// <param name="targetField">返回字段名</param>
		/// <returns>自定义属性</returns>
        public string GetProperty( BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Several conditions can be given here; the manager receives the list as a whole and
			// returns one string for targetField.
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			string propertyValue;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							propertyValue = manager.GetProperty(parameters, targetField);
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
                    dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
		}
		#endregion
        #endregion

        #region 实体属性修改

        #region 主键修改
        /// <summary>
        /// 按主键设置自定义属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">更新参数列表</param>
        public int SetProperty( BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Write methods write the text line first but record the operation log only after the
			// write, so a failed update leaves no operation entry, only the exception record.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:"+ id + ")：" + ConvertUtil.ParametersToString(parameters));
			int result = 0;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
                    dbHelper.Open(this.UserCenterDbConnection);
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);

                            tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// The change description is built before the update runs, so any read
							// it makes sees the row as it was before parameters are applied.
							string updateLog = manager.GetUpdateLog(id, parameters);
							// No transaction is opened, so the manager's update stands on its own;
							// result is whatever count the manager reports for this id.
							result = manager.SetProperty(id, parameters);
							// Recorded through the user-center helper with the id and the
							// description built above; if this log write throws, the update on the
							// business connection has already taken effect.
							BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id +")：" + updateLog);
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
                    dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
		}
		#endregion

		#region 按主键更新指定参数
		/// <summary>
		/// 按条件更新自定义参数
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="whereParameter">更新条件</param>
		/// <param name="parameters">更新字段参数列表</param>
		/// <returns>更新受影响记录数</returns>
        public int SetProperty( BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// ParametersToString is used on both the single condition pair and the update list, so
			// both appear as text in the log.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
							businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// The condition is first resolved to one id by reading the id column,
							// and only that id is updated; other rows that also meet the condition
							// are left unchanged.
							string idValue = manager.GetProperty(whereParameter, tFaPiaoStockEntity.FieldId);
							string updateLog = manager.GetUpdateLog(idValue, parameters);
							result = manager.SetProperty(idValue, parameters);
							BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + idValue + ")：" + updateLog);
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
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
		/// 按条件批量更新自定义参数
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="whereParameters">更新条件列表</param>
		/// <param name="parameters">更新参数列表</param>
		/// <returns>更新受影响记录数</returns>
        public int SetProperty( BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Unlike the single-condition overload, every id that matches the conditions gets
			// updated.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
							businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// All matching ids are collected first; each is then described,
							// updated and logged in turn.
							string[] idValues = manager.GetProperties(whereParameters, tFaPiaoStockEntity.FieldId);
                            // This loop runs without a transaction, so if one update throws, the
                            // ones before it stay applied and their log entries stay written.
                            foreach (string id in idValues)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // result accumulates the per-id counts: three matching ids each
                                // reporting 1 give 3, and an empty id list gives 0.
                                result += manager.SetProperty(id, parameters);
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
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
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
		/// 根据条件批量更新自定义参数
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="name">条件名字</param>
		/// <param name="values">条件值列表</param>
		/// <param name="parameter">更新参数</param>
		/// <returns>更新受影响记录数</returns>
        public int SetProperty( BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// string.Join over the object array uses each element's ToString for the log text, and
			// a null values array throws ArgumentNullException here.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",",values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
			int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
							businessDbHelper.Open(this.BusinessDbConnection);
                            // From here on the updates share one business transaction; on any
                            // exception the rollback below undoes every update made so far in this
                            // call.
                            businessDbHelper.BeginTransaction();
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// Ids are looked up inside the transaction, with name as the condition
							// column and values as the accepted values.
							string[] idValues = manager.GetProperties(name, values, tFaPiaoStockEntity.FieldId);
                            foreach (string id in idValues)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // The commit happens only after every id has been updated and logged;
                            // those log entries were written on the other connection, so a
                            // rollback does not remove them.
                            businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
                            // The rollback runs before the exception is logged, so the business
                            // transaction is ended even if the logging call fails.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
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
        /// 根据条件批量更新自定义参数
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">条件名字</param>
        /// <param name="values">条件值列表</param>
        /// <param name="parameters">更新参数列表</param>
        /// <returns>更新受影响记录数</returns>
        public int SetProperty( BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Same flow as the single-parameter version above, but each id receives the whole list
			// of column updates.
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",",values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);


					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
							businessDbHelper.Open(this.BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
                            string[] idValues = null;
							// A condition column named id in any letter case skips the lookup and
							// treats values as ids directly; any other name is resolved to ids
							// through the manager. For example, name "ID" with values {5, "7"}
							// updates ids "5" and "7" without a query first, and a null element
							// stays null.
							if(name.ToLower() != "id")
                                idValues = manager.GetProperties(name, values, tFaPiaoStockEntity.FieldId);
                            else
                                idValues = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each id gets its own change description and update, and result is
                            // their sum, so two ids each reporting 1 return 2.
                            foreach (string id in idValues)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
                            businessDbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
					dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region 主键批量更新
		/// <summary>
		/// 按主键批量更新数据
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="ids">主键数组</param>
		/// <param name="updateField">更新字段</param>
		/// <param name="updateValues">更新值数组</param>
		/// <returns>更新总受影响行数</returns>
        public int SetBatchProperties( BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the text log, so a null ids or updateValues throws here
            // before any connection opens.
            LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) +"）");
			int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
                    dbHelper.Open(this.UserCenterDbConnection);
					// This method records a start entry before any data work, in addition to one
					// entry per updated id inside the loop.
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// The arrays are paired by position, so their lengths must match; a
							// mismatch is logged and thrown before the transaction begins, and
							// nothing is updated.
							if (ids.Length != updateValues.Length)
							{
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, exception);
								throw exception;
							}
                            businessDbHelper.BeginTransaction();
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // updateValues[index] goes to ids[index]: with ids {"a","b"} and
                                // updateValues {"x","y"}, row a gets updateField set to x and row
                                // b gets y. The single-pair change description is built before
                                // that row's write.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // index advances in step with the foreach, which keeps the two
                                // arrays aligned.
                                index++;
                            }
                            // Reached only when every pair has been written; a failure on any id
                            // rolls back all earlier ones in this call.
                            businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
                            businessDbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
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
		/// 按编号批量更新数据
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="codes">实体编号数组</param>
		/// <param name="updateField">更新字段</param>
		/// <param name="updateValues">更新值数组</param>
		/// <returns>更新总受影响行数</returns>
        public int SetBatchPropertiesByCode( BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Each code is matched with its own update value; no change description is built, so
			// the operation log records only the code, the field and the new value.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
                    dbHelper.Open(this.UserCenterDbConnection);

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
                            // Lengths are not compared here: if updateValues is shorter than
                            // codes, indexing throws IndexOutOfRangeException and the catch rolls
                            // the transaction back, while extra values beyond the number of codes
                            // are ignored.
                            businessDbHelper.BeginTransaction();
							int index = 0;
							foreach (string code in codes)
							{
								// The condition is the code itself, so every row with that code
								// receives the value; result adds the count the manager reports
								// for each code.
								result += manager.SetProperty(new KeyValuePair<string, object>(tFaPiaoStockEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
								BaseLogManager.Instance.Add(dbHelper, userInfo, 
									this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), 
									"更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
								// Kept in step with the foreach so each code uses the value at the
								// same position.
								index++;
							} 
                            businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
                            businessDbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
					dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
		}
		#endregion

		#region 按主键查询指定列数据
		/// <summary>
		/// 按字段名及其值数组查询指定列数据数组[如按Id数组查询指定列数组]
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="fieldName">用于提取指定列数据数组的字段</param>
		/// <param name="values">查询的值列表</param>
		/// <param name="targetField">获取的指定的列数据</param>
		/// <returns>符合条件的指定列数据列表</returns>
        public string[] GetProperties( BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// values are joined for the log only; the lookup below receives the array itself.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
			string[] propertyValues;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
                    dbHelper.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// The result comes straight from the manager; this wrapper neither
							// sorts it nor removes duplicates.
							propertyValues = manager.GetProperties(fieldName, values, targetField);
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
                    dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
		}

		/// <summary>
		/// 按过滤条件查询指定列数据数组
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="whereParameters">条件参数列表</param>
		/// <param name="targetField">获取的数据列</param>
		/// <returns>符合过滤条件的指定列数据数组</returns>
        public string[] GetProperties( BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			string[] propertyValues;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
                    dbHelper.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// Conditions come as a list, as in GetProperty03, but every matching
							// row contributes a value instead of just one.
							propertyValues = manager.GetProperties(whereParameters, targetField);
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
                            businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
                    dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
		}
		#endregion
		#endregion

        #region 实体修改

        #region 单条数据
        /// <summary>
        /// 增加实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体</param>
        /// <returns>主键或者空</returns>
        public string Add( BaseUserInfo userInfo, tFaPiaoStockEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
			string id = string.Empty;
			// statusCode starts empty, and statusMessage is assigned only after the add succeeds;
			// the compiler accepts this because every failure path throws.
			statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);

							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// The key the manager returns becomes this method's result.
							id = manager.AddEntity(entity);
							// The status code and message are set only after the insert returns,
							// and the manager derives the message from the code.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// The operation log is written after the insert with the new id; if it
							// throws, the row has already been added, because no transaction is
							// used.
							BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
					dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
		}

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体</param>
        /// <returns>影响的行数</returns>
        public int Update( BaseUserInfo userInfo, tFaPiaoStockEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
			int result = 0;
			statusCode = string.Empty;
			string updateLog = string.Empty;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
							businessDbHelper.Open(this.BusinessDbConnection);

							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// As in SetProperty, the change description is taken before
							// UpdateEntity runs, so it reflects the row before the update.
							updateLog = manager.GetUpdateLog(entity);
							// result is the affected-row count the manager reports; OKUpdate is
							// set as the status whatever that count is, including 0.
							result = manager.UpdateEntity(entity);
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// entity.Id is read only for the log text, after the update has
							// already run.
							BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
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
        /// 按主键设置删除标志（0：删除，1：未删除）
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted( BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id +"）");
			int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);
					// The delete request is recorded before the business call, so a failed delete
					// still leaves an operation entry.
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), 
						"Id（" + id + "）");

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// This overload and SetDeleted03 pass false as a second argument,
							// while SetDeleted02 and SetDeletedByCode call the array overload
							// without one.
							result = manager.SetDeleted(id, false);
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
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
        /// 按条件设置删除标志（0：删除，1：未删除）
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">删除条件</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted( BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
           int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// A null parameter.Value throws NullReferenceException in this log line, before either
			// connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), 
						"条件：" + parameter.Key + "=" + parameter.Value.ToString());
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// The single pair is wrapped in a one-element array to reach the
							// manager's array overload.
							result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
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
        /// 按条件置删除标志（0：删除，1：未删除）
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">删除条件列表</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted( BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
                int result = 0;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), 
						"参数：" + ConvertUtil.ParametersToString(parameters));
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							result = manager.SetDeleted(parameters, false);
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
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
        /// 按编号置删除状态（0删除，1正常）
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">实体编码</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode( BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
			int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// A one-element condition array on the code column, so the rows
							// carrying this code are flagged; the operation log is written only
							// after the call returns.
							result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tFaPiaoStockEntity.FieldCode, code) });
							BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
						}
						catch (Exception ex)
						{
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
					dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
		}
        #endregion

        #region 批量添加
        /// <summary>
        /// 批量增加实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>主键或者空</returns>
        public string BatchAdd( BaseUserInfo userInfo, tFaPiaoStockEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
			// id is overwritten on each insert, so the method returns the last entity's key: for
			// three entities it is the third one's, and for an empty array it stays string.Empty
			// while the status is still OKAdd.
			string id = string.Empty;
			statusCode = string.Empty;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
							// All inserts share one business transaction; if any AddEntity throws,
							// the rollback below undoes the earlier ones, though their log entries
							// on the user-center connection remain.
							businessDbHelper.BeginTransaction();
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							foreach (tFaPiaoStockEntity entity in entities)
							{
								id = manager.AddEntity(entity);
								// One log entry per inserted entity, written inside the loop
								// through the user-center helper.
								BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
							}
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// The commit comes after the status is set, so a failing commit still
							// ends in an exception, and the caller receives no status.
							businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
					dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
		}
        #endregion

        #region 批量更新
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响的行数</returns>
        public int BatchUpdate( BaseUserInfo userInfo, tFaPiaoStockEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
			// result sums the counts from each UpdateEntity; an empty array returns 0 with status
			// OKUpdate.
			int result = 0;
			statusCode = string.Empty;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
							businessDbHelper.BeginTransaction();
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							foreach (tFaPiaoStockEntity entity in entities)
							{
								// Each entity's change description is built just before its own
								// update, inside the same transaction.
								string updateLog = manager.GetUpdateLog(entity);
								result += manager.UpdateEntity(entity);
								BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
							}
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
					dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
		}
        #endregion

        #region 批量置删除状态
        /// <summary>
        /// 按主键批量置删除状态（0：删除，1：未删除）
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">主键数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete( BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
			int result = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
					dbHelper.Open(this.UserCenterDbConnection);
					// The whole id list is recorded before the transaction starts, so the entry
					// exists even if the delete fails.
					BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), 
						"Id：" + string.Join(",", ids) );

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
							businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// A single manager call flags all ids at once inside the transaction,
							// and its count becomes the result.
							businessDbHelper.BeginTransaction();
							result = manager.SetDeleted(ids, false);
							businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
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
		/// 按编号批量置删除状态（0删除，1正常）
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="codes">实体编码数组</param>
		/// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes( BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
			int result = 0;

			// Declared outside the connection blocks; it is filled by the code lookup and used
			// again for the log entry after the commit.
			string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType ))
			{
				try
				{
                    dbHelper.Open(this.UserCenterDbConnection);

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType ))
					{
						try
						{
                            businessDbHelper.Open(this.BusinessDbConnection);
							tFaPiaoStockManager manager = new tFaPiaoStockManager(businessDbHelper, userInfo);
							// Codes are turned into ids before the transaction begins, so the
							// lookup is not part of it.
							ids = manager.GetProperties(tFaPiaoStockEntity.FieldCode, codes, tFaPiaoStockEntity.FieldId);
							businessDbHelper.BeginTransaction();
							result = manager.SetDeleted(ids, false);
							businessDbHelper.CommitTransaction();
							// Logged only after the commit, listing the resolved ids rather than
							// the codes the caller passed.
							BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids) );
						}
						catch (Exception ex)
						{
							businessDbHelper.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							businessDbHelper.Close();
						}
					}
				}
				catch (Exception ex2)
				{
					BaseExceptionManager.LogException(dbHelper, userInfo, ex2);
					throw ex2;
				}
				finally
				{
					dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
		}
		#endregion
        #endregion
    }
}
