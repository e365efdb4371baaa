/*
 * Exposes the tMobileBillMain table as a WCF service. Each generated method writes a text log line
 * and opens a user-center helper for audit and exception logging. It then opens a nested business
 * helper that does the data work through tMobileBillMainManager (or DbLogic for paging), and
 * closes both before returning. The business helper is created, used and closed inside the
 * lifetime of the user-center helper, and in the generated methods each catch logs through the
 * user-center helper before rethrowing. Batch writes wrap their business-side work in a single
 * transaction that commits only after every row succeeds. The final region saves bills with their
 * child rows and moves a party between tables, each inside one business transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;

    /// <summary>
    /// tMobileBillMain 服务实现
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tMobileBillMainService : MarshalByRefObject, DotNet.Business.OneCard.ItMobileBillMainService, DotNet.Business.OneCard.ItMobileBillMainServiceAuto
    {		
		#region # 属性

        /// <summary>
        /// 业务名称
        /// </summary>
        private string serviceName = "tMobileBillMain";

        /// <summary>
        /// 用户中心连接字符串
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务平台连接字符串
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
		#endregion

		#region # # ItMobileBillMainService接口实现
		#region # # Get...(获取列表，获取实体,获取属性...)



        #region # # GetDataTable(获取数据表)
        /// <summary>
        /// 获取数据表（按实体列表获取）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">实体属性名</param>
        /// <param name="values">实体属性值</param>
        /// <returns>数据实体列表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
            #region # 获取数据表01
			// StartDebug returns a start marker that EndDebug consumes at the end to time the
			// call. Every catch below rethrows, so EndDebug runs only when the call completes
			// normally.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The values array is joined with commas only for the text log. A null array makes
            // string.Join throw ArgumentNullException here, before any connection is opened.
            LogUtil.WriteLog(  " User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
			// Pre-created with the entity table name so the variable holds an empty, named table.
			// The manager's result replaces it on success.
			DataTable dataTable = new DataTable(tMobileBillMainEntity.TableName);
			// The user-center helper is opened first and closed last because the audit entry and
			// both exception logs go through it. The business helper nested inside runs the actual
			// query.
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					// Read methods write their audit entry before the query runs, so the entry
					// exists even when the business query later fails.
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// Results are always ordered by the entity's sort-code column, because
							// this overload takes no sort argument. The log line above describes
							// the condition as fieldName in (values).
							dataTable = manager.GetDataTable(fieldName, values,tMobileBillMainEntity.FieldSortCode);
							// The name is reset after the call, so the returned table carries the
							// entity table name whatever name the manager gave it.
							dataTable.TableName = tMobileBillMainEntity.TableName;
						}
						catch (Exception ex)
						{
							// A business-side failure is logged here through the still-open
							// user-center helper, then rethrown to the outer catch, which logs it
							// a second time.
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							// Closing in finally releases the business connection on both success
							// and failure. The using block then disposes the helper.
							helper.Close();
						}
					}	
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					// Closed last, so the inner and outer catches could still log through it while
					// it was open.
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
            #endregion
		}

        /// <summary>
        /// 提供获取DataTable的接口定义（自定义查询）
        /// 查询或者排序字符串采用直接拼SQL字符串办法，有SQL注入风险
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">查询子句,空按*处理</param>
        /// <param name="whereSql">条件子句,空不处理where</param>
        /// <param name="sort">排序子句,空按排序码处理</param>
        /// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
            #region # 获取数据表02
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The clause strings are copied verbatim into the text log, so the log shows exactly
            // what the manager receives.
            LogUtil.WriteLog(  " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"获取数据表02"+"，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
			// A null or empty sort falls back to the sort-code column. For example,
			// GetDataTable(user) with every optional argument left null queries with sort =
			// FieldSortCode, while selectField and whereSql pass through unchanged as null.
			if(string.IsNullOrEmpty(sort))
			{
				sort = tMobileBillMainEntity.FieldSortCode;
			}
			DataTable dataTable = new DataTable(tMobileBillMainEntity.TableName);
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// The three clause strings go to the manager unchanged, and the
							// manager builds the statement from them.
							dataTable = manager.GetDataTable(selectField, whereSql, sort);
							dataTable.TableName = tMobileBillMainEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
            #endregion
		}

        /// <summary>
        /// 获取数据表03（带参数查询条件）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数列表</param>
        /// <param name="selectField">查询列，多个用逗号隔开（为空检索所有列）</param>
        /// <param name="sort">排序表达式</param>
        /// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort=null)
		{
            #region # 获取数据表03
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ParametersToString renders the condition list only for the log line. The list itself
            // is passed untouched to the manager below.
            LogUtil.WriteLog(  " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"获取数据表03"+"，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
			// Same fallback as the previous overload: an empty sort becomes the sort-code column.
			if(string.IsNullOrEmpty(sort))
			{
				sort = tMobileBillMainEntity.FieldSortCode;
			}
			DataTable dataTable = new DataTable(tMobileBillMainEntity.TableName);
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// The manager takes the select field first, then the parameter list,
							// then the sort. Its parameter order differs from this method's own
							// signature.
							dataTable = manager.GetDataTable(selectField, parameters, sort);
							dataTable.TableName = tMobileBillMainEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
            #endregion
		}
        #endregion



        #region # # GetDataTableByPage(取分页数据表)
        /// <summary>
        /// 提供取分页数据表的接口定义
        /// 查询或者排序字符串采用直接拼SQL字符串办法，有SQL注入风险
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="selectField">查询子句,空按*处理</param>
        /// <param name="whereSql">条件子句,空不处理where</param>
        /// <param name="group">分组子句</param>
        /// <param name="sort">排序名</param>
        /// <param name="pageIndex">页码，首页从1开始</param>
        /// <param name="pageSize">每页记录数</param>
        /// <returns>数据表</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount
				,string sort, int pageIndex, int pageSize, string selectField = null, string whereSql=null, string group = null)
		{
            #region # 取分页数据表01
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only pageIndex is logged, not pageSize. The recordCount out value is not known yet
            // at this point.
            LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"取分页数据表01"+"，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex.ToString());
			DataTable dataTable = new DataTable(tMobileBillMainEntity.TableName);
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					// The audit entry is written before the paging query, as in the other read
					// methods.
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							// Paging bypasses the manager and calls DbLogic directly, passing the
							// table name and the Id column along with the caller's clauses. Here
							// sort is not defaulted, so a null sort reaches DbLogic as null.
							// recordCount is assigned by this call; pages are numbered from 1, so
							// pageIndex 2 with pageSize 20 asks for rows 21 to 40 of the ordered
							// result.
							dataTable = DbLogic.GetDataTableByPage(helper, out recordCount, tMobileBillMainEntity.TableName,tMobileBillMainEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							// As elsewhere, the table name is forced back to the entity table
							// name.
							dataTable.TableName = tMobileBillMainEntity.TableName;
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
            #endregion
		}
		#endregion

        /// <summary>
        /// 获取一个数据实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">tMobileBillMainEntity编号</param>
        /// <returns>tMobileBillMainEntity</returns>
		public tMobileBillMainEntity GetEntity(BaseUserInfo userInfo, string id)
		{
            #region # 取实体01
			// Same timing and nested-connection pattern as the table reads. The result here is a
			// single entity instead of a table.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"取实体01"+"，获取实体 Id：" + id);
			// Starts as null and is replaced only by the manager's return value. Whatever the
			// manager returns for an unknown id is passed straight back to the caller.
			tMobileBillMainEntity entity = null;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// Looks the entity up by its Id through the manager, using the
							// business connection only.
							entity = manager.GetEntity(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
            #endregion
		}

	    /// <summary>
        /// 获取一个数据实体（按编码）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>tMobileBillMainEntity</returns>
		public tMobileBillMainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The code value is logged as given. A null code simply shows as empty text in the
            // log.
            LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"GetEntityByCode"+"，获取实体 Code：" + code);
			tMobileBillMainEntity entity = null;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					// The audit label differs from the method name. The text log line above
					// records the method name itself.
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// The manager resolves the code to an entity. Null or duplicate codes
							// are handled entirely inside GetEntityByCode.
							entity = manager.GetEntityByCode(code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
		}

        #region # #根据编码获取标识

        /// <summary>
        /// 根据编码获取标识
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编码</param>
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
            // Declared without a value. The compiler accepts this because every path either
            // assigns it at the manager call or leaves by a rethrown exception.
            string result;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helperCenter.Open(UserCenterDbConnection);
                    // The audit label text does not mirror the lookup direction; the text log
                    // above names the method correctly.
                    BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
                            // Matches the Code column against the code and reads the Id column of
                            // the match. If several rows share a code, which Id comes back is
                            // decided by manager.GetProperty.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tMobileBillMainEntity.FieldCode, code), tMobileBillMainEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helperCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        #endregion

        #region # #取名称

        /// <summary>
        /// 根据编码取名称
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameByCode" + "，根据 Code：" + code + "，获取 Name");
            // Same unassigned-until-success pattern as GetIdByCode.
            string result;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
                            // Same lookup as GetIdByCode, but the Name column is read instead of
                            // Id.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tMobileBillMainEntity.FieldCode, code), tMobileBillMainEntity.FieldName);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helperCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 根据标识取名称
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">标识</param>
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameById" + "，根据 Id：" + Id + "，获取 Name");
            // Filled only by the manager call below.
            string result;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
                            // The condition column here is Id, so this lookup and GetNameByCode
                            // differ only in which column the key is matched against.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tMobileBillMainEntity.FieldId, Id), tMobileBillMainEntity.FieldName);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(helperCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        #endregion
 


		#region # # GetProperty(取属性)

       	/// <summary>
        /// 获取一个属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">tMobileBillMainEntity编号</param>
        /// <param name="targetField">属性名</param>
        /// <returns>属性值</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            #region # 获取属性01
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // targetField is logged as the requested column name.
            LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"GetProperty01"+"，根据 Id ：" + id + " ，获取数据列：" + targetField);
			string result;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// The id is wrapped as a single Id = value condition. targetField is
							// any column name the caller chooses, passed through unchanged.
							result = manager.GetProperty(new KeyValuePair<string, object>(tMobileBillMainEntity.FieldId,id), targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
            #endregion
		}

        /// <summary>
        /// 获取一个属性（按参数）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">属性名</param>
        /// <returns>属性值</returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            #region # 获取属性02
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any connection opens. A condition with a null
            // Value therefore throws NullReferenceException here, and nothing is logged to the
            // user-center database.
            LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"GetProperty02"+"，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			// Preset to empty, then overwritten by the manager's result on success.
			string result = string.Empty;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// The caller's key/value pair is passed unchanged as the condition.
							result = manager.GetProperty(parameter, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
            #endregion
		}

        /// <summary>
        /// 获取一个属性（按参数）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">属性名</param>
        /// <returns>属性值</returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            #region # 获取属性03
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The whole condition list is rendered for the log, and the same list then goes
            // unchanged to the manager.
            LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"GetProperty03"+"，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			string result = string.Empty;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// Multiple conditions are handed to the manager together. A single
							// value is still returned, as in the other GetProperty overloads.
							result = manager.GetProperty(parameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
            #endregion
 		}
		#endregion

		#region # # SetProperty(设置属性)

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">tMobileBillMainEntity编号</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
            #region # 设置属性01
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// The log records the target id and every column/value pair to be written.
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"SetProperty01"+"，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
			// Stays 0 unless the manager reports affected rows.
			int result = 0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// Write methods open the user-center connection first but add their audit
					// entry only after the update succeeds. A failed update therefore leaves only
					// exception logs.
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// Runs before SetProperty, so anything GetUpdateLog reads from the row
							// is read in its pre-update state.
							string log = manager.GetUpdateLog(id, parameters);
							// The manager writes the listed columns for the row with this id and
							// returns the affected row count.
							result = manager.SetProperty(id, parameters);
							// The audit detail joins the id with the change description prepared
							// before the update.
							BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
            #endregion
		}

        /// <summary>
        /// 设置属性（按参数）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">查询参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
            #region # 设置属性02
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// Both the condition and the update list are rendered through ParametersToString for
			// the text log.
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"SetProperty02"+"，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int result = 0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// Resolves whereParameter to one Id first, then updates by that Id. A
							// condition that matches several rows still updates only the single Id
							// that GetProperty returns.
							string id = manager.GetProperty( whereParameter, tMobileBillMainEntity.FieldId);
							// The update description is taken before the write, for the same
							// reason as in the first overload.
							string log = manager.GetUpdateLog(id, parameters);
							// The result is the manager's affected-row count for that one Id.
							result = manager.SetProperty(id, parameters);
							BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
            #endregion
		}

        /// <summary>
        /// 设置属性（按参数）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            #region # 设置属性03
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// Logs both lists before any connection is opened.
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"SetProperty03"+"，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int result = 0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// Every Id matching whereParameters is fetched first, then each row is
							// updated on its own. If no row matches, the loop body never runs,
							// result stays 0 and no per-row audit entries are written.
							string[] id = manager.GetProperties(whereParameters, tMobileBillMainEntity.FieldId);
							// 这里循环更新
							foreach (string s in id)
							{
								// No transaction is begun in this overload, unlike overloads 04
								// and 05, so each row's update stands by itself.
								string log = manager.GetUpdateLog(s, parameters);
								// Per-row counts are summed. For example, three matching Ids each
								// updated once return 3.
								result += manager.SetProperty(s, parameters);
								// One audit entry is written per updated Id, each right after that
								// row's update.
								BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + s + ")：" + log);							
							}
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
            #endregion
		}

	    /// <summary>
        /// 设置属性（按多参数）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性值数组</param>
        /// <param name="parameter">更新参数</param>
        /// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            #region # 设置属性04
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// The values array is joined for the log, so a null values array throws
			// ArgumentNullException before any connection opens.
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"SetProperty04"+"，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
			int result = 0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							// The transaction begins before the Id lookup, so the lookup and every
							// update run on the same transactional connection.
							helper.BeginTransaction();
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// Finds the Ids of rows whose name column holds any of the given
							// values. The single update pair is then applied to each of those
							// rows.
							string[] id = manager.GetProperties(name, values, tMobileBillMainEntity.FieldId);						
							// 这里循环更新
							foreach (string s in id)
							{
								// The change description for each row is read before that row is
								// written.
								string log = manager.GetUpdateLog(s, parameter);
								// Affected counts accumulate across rows. For example, two
								// matching rows give a result of 2.
								result += manager.SetProperty(s, parameter);
								// Audit entries go through the user-center helper, which is
								// outside the business transaction. Entries written for earlier
								// rows remain even if a later row fails and the business changes
								// roll back.
								BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + s + ")：" + log);							
							}
							// Commits only after every matched row has been updated.
							helper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Any failure in the lookup or the loop undoes all business changes
							// made so far, before the exception is logged and rethrown.
							helper.RollbackTransaction();
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
            #endregion
		}

        /// <summary>
        /// 设置属性（按多参数）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性值数组</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            #region # 设置属性05
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// Same logging as overload 04, but with a list of update pairs instead of a single
			// pair.
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"SetProperty05"+"，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int result = 0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							// As in overload 04, the Id resolution and all updates share one
							// transaction.
							helper.BeginTransaction();
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// Assigned on exactly one of the two branches below.
							string[] id = null;
							// 如果不是主键
							if (name.ToLower() != "id")
							{
								// name.ToLower() makes the Id check case-insensitive, so "Id" and
								// "ID" both skip this lookup. A null name throws
								// NullReferenceException here, which rolls the transaction back.
								id = manager.GetProperties(name, values, tMobileBillMainEntity.FieldId);
							}
							else
							{
								// When name is the Id column, the values are used directly as ids.
								// For example, {5, "9", null} becomes {"5", "9", null}, and the
								// null entry is passed as a null id to GetUpdateLog and
								// SetProperty.
								id = Array.ConvertAll(values, value => value == null ? null : value.ToString());
							}

							// Each resolved id gets the full list of update pairs. The per-row
							// counts are summed into result.
							foreach (string s in id)
							{
								string log = manager.GetUpdateLog(s, parameters);
								result += manager.SetProperty(s, parameters);
								// One audit entry per id, written immediately after that row's
								// update.
								BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + s + ")：" + log);
							}
							// Commits only after all ids have been processed.
							helper.CommitTransaction();
						}
						catch (Exception ex)
						{
							helper.RollbackTransaction();
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
            #endregion
            }


        /// <summary>
        /// 批量设置属性(对应)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">tMobileBillMainEntity编号</param>
        /// <param name="updateField">修改列</param>
        /// <param name="updateValues">修改列对应值</param>
        /// <returns>影响行数</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            #region # 批量设置属性
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// Both arrays are joined for the log. A null ids or updateValues array throws here,
			// before any connection opens.
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"SetBatchProperties"+"，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			int result =0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					// An audit "start" entry is written before any check or update runs. Per-row
					// entries follow inside the loop.
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// The length check runs before the transaction begins. For example,
							// three ids with two values throw at once, and no row is touched.
							if( ids.Length != updateValues.Length)
							{
								Exception ex = new Exception("源键值数组与更新键值数组数量不符");
								// The mismatch exception is logged here, and again by the inner
								// and the outer catch as it propagates.
								BaseExceptionManager.LogException(helperCenter, userInfo,ex);
								throw ex;
							}							

							// The transaction covers only the paired updates, not the length check
							// above.
							helper.BeginTransaction();
							// j pairs ids[j] with updateValues[j]. For example, ids {"4","7"} with
							// values {"A","B"} write A to row 4 and B to row 7.
							int j = 0;
							foreach (string item in ids)
							{
								// The description is built from the same single pair that is
								// written on the next line.
								string log = manager.GetUpdateLog(item, new KeyValuePair<string, object>(updateField, updateValues[j]));
								// Each row gets its own value for updateField, and the affected
								// counts are summed.
								result += manager.SetProperty(item, new KeyValuePair<string, object>(updateField, updateValues[j]));
								BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + item + ")：" + log);
								j++;
							}
							// Commits only once every pair has been written.
							helper.CommitTransaction();
						}
						catch (Exception ex)
						{
							helper.RollbackTransaction();
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;	
            #endregion
		}


		/// <summary>
		/// 批量设置属性(按编号对应)
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">编号数组</param>
		/// <param name="updateField">修改列</param>
		/// <param name="updateValues">修改列对应值</param>
		/// <returns>影响行数</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
            #region # 按编号批量设置属性
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// Both arrays are joined for the log, so a null codes or updateValues array throws
			// here.
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"SetBatchPropertiesByCode"+"，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			int result =0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// The transaction begins after the manager is created. The manager
							// uses the same helper, so its writes fall inside the transaction.
							helper.BeginTransaction();
							
							// There is no length check in this method. For example, codes
							// {"c1","c2"} with updateValues {"x"} update c1, then throw
							// IndexOutOfRangeException at j = 1, and the catch rolls back c1's
							// change.
							int j = 0;
                            foreach (string item in codes)
							{
								// The code is turned into a Code = value condition and the
								// manager's affected count for it is added. No GetUpdateLog is
								// taken here.
								result += manager.SetProperty(new KeyValuePair<string, object>(tMobileBillMainEntity.FieldCode, item), new KeyValuePair<string, object>(updateField, updateValues[j]));
								// The audit entry records the code, the column and the new value
								// directly, not a change description.
								BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + item + ")，字段（" + updateField + "）：" + updateValues[j]);
								j++;
							}
							// Commits after all codes are written.
							helper.CommitTransaction();
						}
						catch (Exception ex)
						{
							helper.RollbackTransaction();
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;	
			#endregion
		}

		#endregion

		#region # # GetProperties(获取多属性)

        /// <summary>
        /// 获取属性数组(按属性数组)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">实体属性名</param>
        /// <param name="values">实体属性值</param>
        /// <param name="targetField">实体属性名</param>
        /// <returns>属性值数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
            #region # 取多属性01
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// The condition is logged as fieldName in (values), followed by the requested column.
			LogUtil.WriteLog(  " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"GetProperties01"+"，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
			string[] result;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// Returns the targetField value of every row whose fieldName matches
							// one of the values, as a string array.
							result = manager.GetProperties(fieldName, values, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
            #endregion
		}

        /// <summary>
        /// 获取属性数组(按参数获取)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">参数</param>
        /// <param name="targetField">实体属性名</param>
        /// <returns>属性值数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
            #region # 取多属性02
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// Logs the condition list and the requested column.
			LogUtil.WriteLog(  " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"GetProperties02"+"，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			string[] result;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// Same as the previous overload, but with key/value conditions in
							// place of a single field and value list.
							result = manager.GetProperties(whereParameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
            #endregion
		}

		#endregion
		#endregion

        #region # 数据新增、更新、删除(Add,Update,SetDeleted)

        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">tMobileBillMain实体</param>
		/// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>返回数据实体Id值</returns>
		public string Add(BaseUserInfo userInfo, tMobileBillMainEntity entity, out string statusCode, out string statusMessage)
		{
            #region # Add
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Add");
			// Returned unchanged as an empty string only if no exception occurs and AddEntity
			// itself returns empty.
			string id=string.Empty;
			// statusCode is preset, while statusMessage is assigned only after a successful
			// insert. A failure leaves the method by exception, so callers never read the out
			// values in that case.
			statusCode=string.Empty;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// The manager inserts the entity and returns its new Id as a string.
							id = manager.AddEntity(entity);
							// StatusCode.OKAdd is converted to its enum name, and the manager then
							// maps that name to a message.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// The audit entry is written only after the insert succeeds and
							// includes the new Id.
							BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}		
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return id;
            #endregion
		}

		/// <summary>
        /// 更新数据实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">tMobileBillMainEntity实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns></returns>
		public int Update(BaseUserInfo userInfo, tMobileBillMainEntity entity, out string statusCode, out string statusMessage)
		{
            #region # Update
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"Update");
			int result = 0;
			statusCode=string.Empty;
			// Holds the change description for the audit entry below.
			string log=string.Empty;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// Built before UpdateEntity, so anything it reads from the stored row
							// is read in its pre-update state.
							log = manager.GetUpdateLog(entity);
							// The manager writes the whole entity and returns the affected row
							// count.
							result = manager.UpdateEntity(entity);
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// The audit entry records the entity Id and the description captured
							// before the update.
							BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString()+"），"+log);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
            #endregion
		}

		/// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">tMobileBillMainEntity编号</param>
        /// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            #region # 置删除状态01
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"SetDeleted01"+"，Id（" + id+"）");
			int result = 0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					// The deletion audit entry is written before the manager call, so it exists
					// even if the update then fails. SetDeletedByCode instead logs after success.
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// Marks the row with this id as deleted through the manager and
							// returns the affected count.
							result = manager.SetDeleted(id);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
            #endregion
		}

		/// <summary>
        /// 设置删除状态(按参数)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            #region # 置删除状态02
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			// parameter.Value.ToString() throws NullReferenceException for a null Value, before
			// any connection opens.
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"SetDeleted02"+"，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			int result = 0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					// The audit entry repeats the condition text and is written before the
					// business call.
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// The single condition is wrapped in a one-element array so the
							// manager's array-based SetDeleted handles it.
							result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
            #endregion
		}

		/// <summary>
        /// 设置删除状态(按参数)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            #region # 置删除状态03
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"SetDeleted03"+"，参数：" + ConvertUtil.ParametersToString(parameters));
			int result = 0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					// The full condition list is audited before the manager call.
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// The list is passed directly to the manager's SetDeleted overload.
							result = manager.SetDeleted(parameters);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
            #endregion
		}

		/// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
            #region # 按编号置删除状态
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"SetDeletedByCode"+"，Code（" + code+"）");
			int result = 0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);							
							// The code becomes a one-element Code = value condition array for the
							// same manager overload that SetDeleted(parameter) uses.
							result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tMobileBillMainEntity.FieldCode, code) });
							// Unlike the id-based SetDeleted, this audit entry is written only
							// after the deletion succeeds.
							BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
            #endregion
		}

        /// <summary>
        /// 批量新增数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">tMobileBillMainEntity实体数组</param>
		/// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>返回数据实体Id值</returns>
		public string BatchAdd(BaseUserInfo userInfo, tMobileBillMainEntity[] entities, out string statusCode, out string statusMessage)
		{
			#region # BatchAdd
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(  " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"BatchAdd");
			// Holds only the most recent insert's Id, because each loop pass overwrites it.
			string id=string.Empty;
			statusCode=string.Empty;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							// One transaction spans every insert, so a failure on any entity
							// undoes all earlier inserts in this call.
							helper.BeginTransaction();
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							foreach (tMobileBillMainEntity entity in entities)
							{
								// The return value is the last entity's Id. For example, {a, b, c}
								// returns c's Id, while an empty array returns the empty string
								// yet still reports OKAdd and commits.
								id = manager.AddEntity(entity);
								// Audit entries go out per entity through the user-center helper,
								// outside the business transaction.
								BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id+"）");
							}
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// The status values are set before the commit. If the commit throws,
							// the catch rolls back and the exception propagates, so the caller
							// never sees them.
							helper.CommitTransaction();
						}
						catch (Exception ex)
						{
							helper.RollbackTransaction();
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return id;
			#endregion
		}

		/// <summary>
        /// 批量更新数据实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">tMobileBillMainEntity实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns></returns>
		public int BatchUpdate(BaseUserInfo userInfo, tMobileBillMainEntity[] entities, out string statusCode, out string statusMessage)
		{
            #region # BatchUpdate
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(  " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"BatchUpdate");
			int result = 0;
			statusCode=string.Empty;
			// Reused for each entity in the loop.
			string log=string.Empty;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							// A single transaction covers every entity update.
							helper.BeginTransaction();
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							foreach (tMobileBillMainEntity entity in entities)
							{
								// Each entity's change description is read before that entity is
								// written.
								log = manager.GetUpdateLog(entity);
								// Affected counts are summed across the batch. For example, three
								// entities that each update one row return 3.
								result += manager.UpdateEntity(entity);
								BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id："+entity.Id + "，"+ log);
							}
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							helper.CommitTransaction();
						}
						catch (Exception ex)
						{
							helper.RollbackTransaction();
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
            #endregion
		}


        /// <summary>
        /// 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">tMobileBillMainEntity编号数组</param>
        /// <returns>影响行数</returns>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            #region # 批量置删除状态
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"BatchSetDelete"+"，批量设置删除标志 ids：" + string.Join(",", ids));
			int result = 0;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					// The whole id list is audited before the deletion runs.
					BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// The transaction wraps a single manager call that handles all the ids
							// at once.
							helper.BeginTransaction();
							// 这里的逻辑删除设置状态为失效
							result = manager.SetDeleted(ids);
							// Reached only if the bulk SetDeleted did not throw.
							helper.CommitTransaction();
						}
						catch (Exception ex)
						{
							helper.RollbackTransaction();
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
            #endregion
		}

        /// <summary>
        /// 批量置删除状态(按编号数组)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns></returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            #region # 批量置删除状态(编号数组)
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
			LogUtil.WriteLog( " User: " + userInfo.RealName + "，服务："+serviceName+"，方法："+"BatchSetDeleteByCodes"+"，Code：" + string.Join(",", codes));
			int result = 0;
			// Filled by the code-to-Id lookup below.
			string[] ids=null;
			using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					helperCenter.Open(UserCenterDbConnection);
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							tMobileBillMainManager manager = new tMobileBillMainManager(helper, userInfo);
							// Codes are resolved to Ids before the transaction begins. Codes with
							// no matching row contribute nothing, so codes {"A","B"} where only A
							// exists yield one Id.
							ids = manager.GetProperties(tMobileBillMainEntity.FieldCode, codes, tMobileBillMainEntity.FieldId);
							// Only the deletion itself runs inside the transaction.
							helper.BeginTransaction();
							result = manager.SetDeleted(ids);
							helper.CommitTransaction();
							// Written after the commit, this audit entry lists the resolved Ids
							// rather than the codes the caller passed.
							BaseLogManager.Instance.Add(helperCenter, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
						}
						catch (Exception ex)
						{
							helper.RollbackTransaction();
							BaseExceptionManager.LogException(helperCenter, userInfo, ex);
							throw ex;
						}
						finally
						{
							helper.Close();
						}
					}				
				}
				catch (Exception ex)
				{
					BaseExceptionManager.LogException(helperCenter, userInfo, ex);
					throw ex;
				}
				finally
				{
					helperCenter.Close();
				}
    		}
			
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
            #endregion
		}

        #region # 开发者自己需增加的服务
        /// <summary>
        /// 餐饮开台
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tMobileBillMainEntity">tMobileBillMainEntity实体数据</param>
        /// <param name="tMobileBillDetailEntityLst">tMobileBillMainEntity从表数据。1个从表对象的集合列表</param>
        /// <param name="tMobileBillDetailIDMsgEntityLst">套餐子表数据。1个从表对象的集合列表</param>
        /// <param name="tMobileBillCardnoListEntityLst">权益卡子表数据。1个从表对象的集合列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns></returns>
        public string SaveBill(BaseUserInfo userInfo, tMobileBillMainEntity tMobileBillMainEntity,List<tMobileBillDetailEntity> tMobileBillDetailEntityLst,
            List<tMobileBillDetailIDMsgEntity> tMobileBillDetailIDMsgEntityLst,List<tMobileBillCardnoListEntity> tMobileBillCardnoListEntityLst,
            out string statusCode, out string statusMessage)
        {
            // These custom methods skip the debug timing and audit entries of the generated ones.
            // statusMessage stays empty on every path, and statusCode is set only on success.
            statusCode=string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center helper is opened and closed here, but no log entries are
                    // written through it in this method.
                    helperCenter.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                           helper.Open(BusinessDbConnection);
                           // One transaction spans the main bill insert and all three child lists,
                           // so a failure anywhere undoes the whole bill.
                           helper.BeginTransaction();
                           tMobileBillMainManager main=new tMobileBillMainManager(helper,userInfo);
                           // main.Add returns the new bill Id as a string. Each child list below
                           // converts it to an int for its MainID.
                           string tMobileBillMainID=  main.Add(tMobileBillMainEntity);
                           tMobileBillDetailManager det=new tMobileBillDetailManager(helper,userInfo);
                           // A null list throws NullReferenceException on Count, which rolls the
                           // transaction back.
                           for(int i=0;i<tMobileBillDetailEntityLst.Count;i++)
                           {
                                // For example, a main Id of "1024" gives every detail row MainID
                                // 1024 before it is inserted.
                                tMobileBillDetailEntityLst[i].MainID = ConvertUtil.ToInt32(tMobileBillMainID);
                                det.Add(tMobileBillDetailEntityLst[i]);
                           }

                           tMobileBillDetailIDMsgManager detMsg=new tMobileBillDetailIDMsgManager(helper,userInfo);
                           for(int i=0;i<tMobileBillDetailIDMsgEntityLst.Count;i++)
                           {
                                // Package sub-rows are linked to the bill in the same way as the
                                // details.
                                tMobileBillDetailIDMsgEntityLst[i].MainID = ConvertUtil.ToInt32(tMobileBillMainID);
                                detMsg.Add(tMobileBillDetailIDMsgEntityLst[i]);
                           }

                           tMobileBillCardnoListManager detCard=new tMobileBillCardnoListManager(helper,userInfo);
                           for(int i=0;i<tMobileBillCardnoListEntityLst.Count;i++)
                           {
                                // Benefit-card rows are linked to the bill in the same way.
                                tMobileBillCardnoListEntityLst[i].MainID = ConvertUtil.ToInt32(tMobileBillMainID);
                                detCard.Add(tMobileBillCardnoListEntityLst[i]);
                           }

                           statusCode = StatusCode.OKAdd.ToString();
                           helper.CommitTransaction();
                           // Returning inside the try still runs the finally block. There the
                           // helper rolls back only if it still reports an open transaction, then
                           // closes.
                           return tMobileBillMainID;
                        }
                        catch (Exception ex)
                        {
                            // The rollback comes before the rethrow. Unlike the generated methods,
                            // nothing is logged to the user-center database.
                            helper.RollbackTransaction();
                            throw ex;
                         }
                        finally
                        {
                            // Rolls back any transaction still open when control leaves the try,
                            // then closes the connection whatever the outcome.
                            if (helper.InTransaction)helper.RollbackTransaction();
                            helper.Close();
                        }
                    }				
                }
                catch (Exception ex)
                {
                    // The outer catch only rethrows; the finally still closes the user-center
                    // helper.
                    throw ex;
                }
                finally
                {
    		        helperCenter.Close();
                }
        	}
        }


       /// <summary>
        /// 餐饮开台
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tMobileBillMainEntity">tMobileBillMainEntity实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns></returns>
        public string Save(BaseUserInfo userInfo, tMobileBillMainEntity tMobileBillMainEntity,
           List<tMobileBillDetailEntity> tMobileBillDetailEntityLst,
            List< CloudPrintRecordEntity> CloudPrintRecordEntityLst,
           out string statusCode, out string statusMessage)
        {
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helperCenter.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);

                            // Remains null unless the bill is tied to a table.
                            CanYinTableEntity entity=null;
                            // The table is loaded only when JobType is 2 and TableID is positive.
                            // For example, JobType 2 with TableID 12 loads table 12, while JobType
                            // 1 leaves entity null.
                            if(tMobileBillMainEntity.JobType==2&&tMobileBillMainEntity.TableID!=null&&tMobileBillMainEntity.TableID>0)
                            {
                                // The load goes through DBServiceHelper's table service before the
                                // business transaction begins, so it is not part of that
                                // transaction.
                                entity = DBServiceHelper.CanYinTableService.GetEntity(userInfo, tMobileBillMainEntity.TableID.ToString());
                            }
                            // The transaction starts after the table lookup and covers the bill
                            // insert, the table state change, the details and the print records.
                            helper.BeginTransaction();
                            tMobileBillMainManager main = new tMobileBillMainManager(helper, userInfo);
                            // Inserts the main bill and keeps its new Id for the child rows.
                            string tMobileBillMainID = main.Add(tMobileBillMainEntity);

                            // Only a table whose State is null or 0 is switched to 1. A table
                            // already in another state is left untouched.
                            if (entity != null && (entity.State == null || entity.State == 0))
                            {
                                CanYinTableManager manEnti = new CanYinTableManager(helper, userInfo);
                                entity.State = 1;
                                // The table update runs inside the transaction, so a later failure
                                // reverts it together with the bill.
                                manEnti.Update(entity);
                            }
                            
                            tMobileBillDetailManager det = new tMobileBillDetailManager(helper, userInfo);
                            for (int i = 0; i < tMobileBillDetailEntityLst.Count; i++)
                            {
                                // Every detail row is linked to the new bill Id before it is
                                // inserted.
                                tMobileBillDetailEntityLst[i].MainID = ConvertUtil.ToInt32(tMobileBillMainID);
                                det.Add(tMobileBillDetailEntityLst[i]);
                            }

                            CloudPrintRecordManager cloudPrint=new CloudPrintRecordManager(helper,userInfo);
                            for (int i = 0; i < CloudPrintRecordEntityLst.Count; i++)
                            {
                                // Each print record receives the new bill Id, converted to int, in
                                // its Enabled field before it is inserted.
                                CloudPrintRecordEntityLst[i].Enabled = ConvertUtil.ToInt32(tMobileBillMainID);
                                cloudPrint.Add(CloudPrintRecordEntityLst[i]);
                            }

                            statusCode = StatusCode.OKAdd.ToString();
                            // Commits the bill, the table state, the details and the print records
                            // together.
                            helper.CommitTransaction();
                            return tMobileBillMainID;
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (helper.InTransaction) helper.RollbackTransaction();
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    helperCenter.Close();
                }
            }
        }

        ///<summary>
        ///保存仅餐饮订单
        ///</summary>
        ///<param name="userInfo">用户信息</param>
        ///<param name="tMobileBillMainEntity">tMobileBillMainEntity实体</param>
        ///<param name="statusCode">状态码</param>
        ///<param name="statusMessage">状态信息</param>
        ///<returns></returns>
        public void Update(BaseUserInfo userInfo, tMobileBillMainEntity tMobileBillMainEntity,
           List<tMobileBillDetailEntity> tMobileBillDetailEntityLst,
           out string statusCode, out string statusMessage)
        {
            // As in the other custom methods, statusMessage is left empty.
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    
                    helperCenter.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The main bill update and all detail updates share one transaction.
                            helper.BeginTransaction();
                            tMobileBillMainManager main = new tMobileBillMainManager(helper, userInfo);
                            // Only Update calls are made here. No detail rows are added, so each
                            // entry is written through an update.
                            main.Update(tMobileBillMainEntity);
                            tMobileBillDetailManager det = new tMobileBillDetailManager(helper, userInfo);
                            for (int i = 0; i < tMobileBillDetailEntityLst.Count; i++)
                            {
                                // The details are updated one by one in list order; any failure
                                // rolls back the bill update as well.
                                det.Update(tMobileBillDetailEntityLst[i]);
                            }
                            // Set just before the commit; a failed commit leaves by exception.
                            statusCode = StatusCode.OKUpdate.ToString();
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (helper.InTransaction) helper.RollbackTransaction();
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    helperCenter.Close();
                }
            }
        }


        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="CanYinTableEntityOld">set state=0;Peoplecount=0;BatchBZ=''</param>
        /// <param name="CanYinTableEntityNew">set state=1</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns></returns>
        public void Update(BaseUserInfo userInfo,
            CanYinTableEntity CanYinTableEntityOld, CanYinTableEntity CanYinTableEntityNew,
           out string statusCode, out string statusMessage)
        {
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper helperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helperCenter.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The merchant record is read through DBServiceHelper's merchant
                            // service, outside the business transaction. Its ActModel selects how
                            // the table move is done, and a null result throws before the
                            // transaction begins.
                            var enti=  DBServiceHelper.MerchantInfoService.GetEntity(userInfo, userInfo.MerchantID.ToString());
                            // The transaction begins only after the merchant lookup.
                            helper.BeginTransaction();
                            CanYinTableManager tableManager = new CanYinTableManager(helper, userInfo);
                            // For ActModel 0, only the two states change: the old table becomes 0
                            // and the new table becomes 1. No bills are moved.
                            if (enti.ActModel == 0)//餐饮分开纯进销存
                            {
                                CanYinTableEntityOld.State =0;
                                CanYinTableEntityNew.State = 1;
                                tableManager.Update(CanYinTableEntityOld);
                                tableManager.Update(CanYinTableEntityNew);
                            }
                            // ActModel 1 moves the whole party. The new table takes over the old
                            // table's batch marker and people count, the old table is reset, and
                            // the matching bills are repointed.
                            if (enti.ActModel == 1)//餐饮
                            {
                                CanYinTableEntityNew.State = 1;
                                // These values are copied before the old table is cleared below;
                                // reversing the order would copy 0 and "" instead.
                                CanYinTableEntityNew.BatchBZ = CanYinTableEntityOld.BatchBZ;
                                CanYinTableEntityNew.Peoplecount = CanYinTableEntityOld.Peoplecount;

                                CanYinTableEntityOld.State = 0;
                                CanYinTableEntityOld.Peoplecount = 0;
                                CanYinTableEntityOld.BatchBZ = "";
                                // The old table is written before the new one; both updates are in
                                // the same transaction.
                                tableManager.Update(CanYinTableEntityOld);
                                tableManager.Update(CanYinTableEntityNew);
                                
                                // For example, old table 5 with BatchBZ "B1" and new table 8
                                // gives: set TableID 8 for bills with BatchBZ "B1" and TableID 5.
                                // The Ids are formatted into the text, while BatchBZ goes in as a
                                // parameter, and null becomes "".
                                helper.ExecuteNonQuery(string.Format("update tMobileBillMain set TableID={0} where BatchBZ={1}  and TableID={2}", CanYinTableEntityNew.Id, helper.GetParameter("BatchBZ"), CanYinTableEntityOld.Id),
                                    new IDbDataParameter[] { helper.MakeParameter("BatchBZ", CanYinTableEntityNew.BatchBZ ?? string.Empty) });
                            }
                            // Any ActModel other than 0 or 1 leaves both tables unchanged, yet
                            // still reports OKUpdate and commits.
                            statusCode = StatusCode.OKUpdate.ToString();
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back any table or bill changes already made, then rethrows
                            // without logging.
                            helper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Same guard as the other custom methods: roll back if a transaction
                            // is still open, then close.
                            if (helper.InTransaction) helper.RollbackTransaction();
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    helperCenter.Close();
                }
            }
        }


        #endregion
        #endregion
        #endregion

	
	}
}
