/*
 * Exposes query, update, insert and soft-delete operations on GvOrganize records as a WCF service,
 * with each public method following one wrapper pattern around a GvOrganizeManager or DbLogic
 * call. A method opens the user-center database first, because audit entries through
 * BaseLogManager and failures through BaseExceptionManager are written there. It then opens the
 * business database inside that scope and builds a manager bound to that connection and to the
 * caller's BaseUserInfo. The name/values SetProperty overloads, SetBatchProperties,
 * SetBatchPropertiesByCode, BatchAdd, BatchUpdate, BatchSetDelete and BatchSetDeleteByCodes wrap
 * their business work in BeginTransaction/CommitTransaction and roll back in the inner catch; the
 * rest open no transaction. Calls share no state beyond the service name and the two connection
 * strings held in fields; every call creates and closes its own helpers, with StartDebug and
 * EndDebug around it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using System.Web;

using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.Ticket
{
	/// <summary>
	/// IncludeExceptionDetailInFaults = true makes WCF put the details of an unhandled exception
	/// into the fault sent to the client, so the exceptions rethrown by the catch blocks below
	/// reach callers with their messages. Deriving from MarshalByRefObject lets an instance be used
	/// by reference across application-domain boundaries.
	/// </summary>
	[ServiceBehaviorAttribute(IncludeExceptionDetailInFaults = true)]
	public class GvOrganizeService : MarshalByRefObject, IGvOrganizeService, IGvOrganizeServiceAuto
	{
		/// <summary>
		/// Passed as the service name to every BaseLogManager.Instance.Add call in this class, so
		/// all audit entries written here carry the same value; nothing in the class reassigns it.
		/// </summary>
		private string serviceName = "GvOrganize";

		/// <summary>
		/// Field initializers run when an instance is constructed, so each service instance keeps
		/// the user-center connection string that BaseSystemInfo held at that moment. Every method
		/// opens its outer helper with this value, and that database receives both the audit
		/// entries and the exception log entries.
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;  
        /// <summary>
        /// Connection string for the business database that holds the GvOrganize data. Like the
        /// user-center string, it is captured at construction, and each method opens it on the
        /// inner helper.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

		#region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values) 查询符合条件的一组数据 
		/// <summary>
		/// 查询符合条件的一组数据
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">查询条件（判断列）</param>
		/// <param name="values">查询条件（查询值）</param>
        /// <returns>查询到的数据</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Starts the call's timing; the returned value is handed back to EndDebug at the end.
            // If an exception escapes the method, EndDebug is never reached, so only successful
            // calls record an end.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
		    // Placeholder that the manager's result replaces on success; on failure the method
		    // throws, so this empty table is never returned.
		    DataTable dataTableReturn = new DataTable(GvOrganizeEntity.TableName);

			// The user-center helper is opened before the business helper and outlives it, because
			// both catch blocks and the audit log write through it. The business helper is created
			// and closed entirely inside this scope.
			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
					// The audit entry is written before the query runs, so a request is recorded
					// even when the business query later fails. string.Join throws
					// ArgumentNullException when values is null; that happens here, before the
					// business database is touched, and the outer catch logs it. For fieldName
					// Code and values {"A01","A02"} the text ends with Code in (A01,A02).
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "GetDataTable01，返回DT：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")", MethodBase.GetCurrentMethod());
                    // Created per call from the configured business database type; the finally
                    // below closes it and the using block disposes it, so nothing stays open
                    // between calls.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // Selects rows whose fieldName column matches any entry of values,
						    // passing GvOrganizeEntity.FieldSortCode as the ordering argument;
						    // this overload offers the caller no choice of sort.
						    dataTableReturn = manager.GetDataTable(fieldName, values, GvOrganizeEntity.FieldSortCode);
                            // The name is set again on whatever table the manager returned. A
                            // DataTable needs a non-empty TableName to be serialized, which a WCF
                            // reply requires, and callers can rely on the name matching the
                            // entity's table.
                            dataTableReturn.TableName = GvOrganizeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Failures in the business part are logged through the user-center
                            // helper and rethrown; the rethrown exception then enters the outer
                            // catch and is logged a second time there.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center database, from the audit write
                    // and from the rethrown inner exceptions; each one is logged and rethrown to
                    // the WCF caller.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Runs whether or not the call succeeded, closing the user-center connection
                    // after the business helper's own finally has already closed that connection.
                    dbHelperUserCenter.Close();
                }
            }

            // Reached only on success, ending the timing that started with debugStartTime.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTableReturn;
        }
		#endregion

		#region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 查询数据集，对应一个数据表或视图
		/// <summary>
		/// 查询数据集，对应一个数据表或视图
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="selectField">要查询的列</param>
        /// <param name="whereSql">查询的条件</param>
		/// <param name="sort">排序条件</param>
        /// <returns>数据集表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null or empty sort falls back to the SortCode field, so the manager always
            // receives an ordering; the substituted value is also what appears in the audit text
            // below.
            if (String.IsNullOrEmpty(sort))
            {
                sort = GvOrganizeEntity.FieldSortCode;
            }
		    DataTable dataTableReturn = new DataTable(GvOrganizeEntity.TableName);

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
					// selectField and whereSql go into the log unchanged. When they are null the
					// concatenation inserts nothing, so the entry reads 返回DT：，条件：，排序： followed by
					// the sort.
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "GetDataTable02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort, MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // The columns, the raw condition text and the sort all come from the
						    // caller. A null selectField or whereSql is handed on as null, and the
						    // manager decides what it means.
						    dataTableReturn = manager.GetDataTable(selectField, whereSql, sort);
                            dataTableReturn.TableName = GvOrganizeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTableReturn;
        }
		#endregion

		#region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null) 根据条件取表子集
		/// <summary>
		/// 根据条件取表子集
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">条件</param>
        /// <param name="selectField">要查询的列</param>
		/// <param name="sort">排序条件</param>
        /// <returns>数据集表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Same fallback as in the whereSql overload: an empty sort becomes the SortCode field
            // before the call is logged and the query runs.
            if (String.IsNullOrEmpty(sort))
            {
                sort = GvOrganizeEntity.FieldSortCode;
            }
		    DataTable dataTableReturn = new DataTable(GvOrganizeEntity.TableName);

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
					// ConvertUtil.ParametersToString renders the condition list as text for the
					// audit entry, rather than the list object's type name.
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "GetDataTable03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort, MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // The manager overload takes selectField first and the parameter list
						    // second, the reverse of this method's own signature.
						    dataTableReturn = manager.GetDataTable(selectField, parameters, sort);
                            dataTableReturn.TableName = GvOrganizeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTableReturn;
        }
		#endregion

		#region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null) 获取分页数据
		/// <summary>
		/// 获取分页数据
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="recordCount">记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页面大小</param>
		/// <param name="selectField">选择字段列表</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="group">分组参数</param>
        /// <returns>分页取出的数据表</returns> 
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
		    DataTable dataTable = new DataTable(GvOrganizeEntity.TableName);

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
					// Logs the page number but not the page size; the entry is written before
					// paging runs.
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "GetDataTableByPage01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex, MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    // Paging goes straight through DbLogic rather than a
						    // GvOrganizeManager, naming the table and its Id field explicitly.
						    // recordCount is assigned only by this call, so the out value is
						    // defined only when the method returns normally. group is passed on as
						    // given.
						    dataTable = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, GvOrganizeEntity.TableName, GvOrganizeEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
						    dataTable.TableName = GvOrganizeEntity.TableName;
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
	    #endregion
		
		#region public GvOrganizeEntity GetEntity(BaseUserInfo userInfo, string id) 根据Id取得一个实体
		/// <summary>
		/// 根据Id取得一个实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">主健值</param>
        /// <returns>数据实体</returns>
        public GvOrganizeEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Stays null unless the manager returns an entity; a null from the manager reaches the
            // caller unchanged.
            GvOrganizeEntity entityReturn = null;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "GetEntity01，获取实体 Id：" + id, MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // Lookup by primary key, run on the business database through the
						    // manager bound to this caller.
						    entityReturn = manager.GetEntity(id);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entityReturn;
        }
		#endregion

		#region GvOrganizeEntity GetEntityByCode(BaseUserInfo userInfo, string code) 根据Code取得一个实体
		/// <summary>
		/// 根据 Code 取得一个实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="code">唯一索引值</param>
        public GvOrganizeEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            GvOrganizeEntity entityReturn = null;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "GetEntityByCode，获取实体 Code：" + code, MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // The lookup uses the code value rather than the Id; the audit entry
						    // above records the code, not the Id of the row that was found.
						    entityReturn = manager.GetEntityByCode(code);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entityReturn;
        }
        #endregion

		#region public string GetIdByCode(BaseUserInfo userInfo, string code) 根据Code取得一个主键值
		/// <summary>
		/// 根据Code取得一个主键值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="code">代码编码</param>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string valueReturn = string.Empty;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "GetIdByCode，根据 Code：" + code + "，获取 Id", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // Reads the Id column of the row whose Code equals code, through the
						    // same single-condition GetProperty that the public GetProperty
						    // overloads use. The starting string.Empty is replaced by whatever the
						    // manager returns.
						    valueReturn = manager.GetProperty(new KeyValuePair<string, object>(GvOrganizeEntity.FieldCode, code), GvOrganizeEntity.FieldId);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return valueReturn;
        }
		#endregion

		#region public string GetProperty(BaseUserInfo userInfo, string id, string targetField) 根据Id取得一个列
		/// <summary>
		/// 根据 Id 取得一个属性值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="id">主健值</param>
        /// <param name="targetField">查询列</param>
        /// <returns>一个属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string valueReturn = string.Empty;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField, MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // Wraps the Id into a single key/value condition so that the shared
						    // condition-based GetProperty can be used; targetField names the
						    // column whose value comes back as a string.
						    valueReturn = manager.GetProperty(new KeyValuePair<string, object>(GvOrganizeEntity.FieldId, id), targetField);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return valueReturn;
        }
		#endregion
		
		#region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField) 根据条件取得一个属性值
		/// <summary>
		/// 根据条件取得一个属性值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件查询</param>
        /// <param name="targetField">返回的数据值</param>
        /// <returns>条件查询得到的属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string valueReturn = string.Empty;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
					// parameter.Value.ToString() throws NullReferenceException when the condition
					// value is null; that happens before the business database is opened, and the
					// outer catch logs it. For Key Code and Value A01 the text reads
					// 根据条件：Code=A01.
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField, MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    valueReturn = manager.GetProperty(parameter, targetField);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return valueReturn;
        }
		#endregion
		
		#region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField) 根据条件取得一个属性值
		/// <summary>
		/// 根据条件取得一个属性值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件查询</param>
        /// <param name="targetField">属性</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string valueReturn = string.Empty;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField, MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    valueReturn = manager.GetProperty(parameters, targetField);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return valueReturn;
        }
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters) 设置单个实体的设定列的值
		/// <summary>
		/// 设置单个实体的设定列的值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="id">主健值</param>
        /// <param name="parameters">条件集合</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int returnValue = 0;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Unlike the read methods, the update methods write their audit entry after
                    // the change, so the text can include the update log and a failed update
                    // leaves no update entry.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // The update log is built before SetProperty runs, so anything it
						    // reads from the stored row is read before the new values are written;
						    // moving it after the update would change what it sees.
						    string logText = manager.GetUpdateLog(id, parameters);
						    // Returns the manager's affected-row count for this one Id; no
						    // transaction is opened for this single update.
						    returnValue = manager.SetProperty(id, parameters);
						    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "SetProperty01，更新数据 (Id:" + id + ")：" + logText, MethodBase.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
		#endregion
		
		#region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 根据条件设置单个实体的设定列的值
		/// <summary>
		/// 根据条件设置单个实体的设定列的值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">查询条件</param>
        /// <param name="parameters">参数集合</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int returnValue = 0;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // The condition is first reduced to one Id value through GetProperty,
						    // and the update then targets that Id, so the log and the update refer
						    // to the same key. Whatever the manager returns when no row matches is
						    // passed on unchanged.
						    string id = manager.GetProperty(whereParameter, GvOrganizeEntity.FieldId);
						    string logText = manager.GetUpdateLog(id, parameters);
						    returnValue = manager.SetProperty(id, parameters);
						    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "SetProperty02，更新(Id:" + id + ")：" + logText, MethodBase.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
		#endregion
		
		#region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 根据条件设置一批实体的设定列的值
		/// <summary>
		/// 根据条件设置一批实体的设定列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="parameters">更新条件</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int returnValue = 0;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // Every Id matching whereParameters is collected first, and then each
						    // row is logged and updated separately. No transaction is opened here,
						    // unlike in the name/values overloads below.
						    string[] ids = manager.GetProperties(whereParameters, GvOrganizeEntity.FieldId);
						    foreach (string id in ids)
						    {
							    string logText = manager.GetUpdateLog(id, parameters);
							    // Counts are summed across rows: two matching Ids that each report
							    // one affected row give 2, and an empty Id array leaves the result
							    // at 0.
							    returnValue += manager.SetProperty(id, parameters);
						        BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "SetProperty03，更新(id:" + id + ")：" + logText, MethodBase.GetCurrentMethod());
					        }
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter) 根据入参，设置一批实体的设定列的值
		/// <summary>
		/// 根据入参，设置一批实体的设定列的值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">名称</param>
		/// <param name="values">值</param>
		/// <param name="parameter">参数</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int returnValue = 0;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    // The transaction begins before the Id lookup, so the lookup and every
						    // update run inside it; they are committed together at the end or
						    // rolled back together in the catch.
						    dbHelperBusiness.BeginTransaction();
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // Finds the Ids of the rows whose name column matches any of values;
						    // those Ids drive the loop below.
						    string[] ids = manager.GetProperties(name, values, GvOrganizeEntity.FieldId);
						    foreach (string id in ids)
						    {
							    // This overload applies one column/value pair to each row, passed
							    // as a single KeyValuePair rather than a list.
							    string logText = manager.GetUpdateLog(id, parameter);
							    returnValue += manager.SetProperty(id, parameter);
						        // dbHelperUserCenter has no transaction begun in this method, so
						        // the rollback below covers the business updates and not the audit
						        // entries already written inside this loop.
						        BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "SetProperty04，更新(id:" + id + ")：" + logText, MethodBase.GetCurrentMethod());
                            }

					        // The commit runs only after every Id has been updated; the first
					        // update that throws skips it.
					        dbHelperBusiness.CommitTransaction();
					    }
					    catch (Exception ex)
					    {
                            // The rollback runs before the exception is logged, undoing all
                            // updates this call has made so far.
                            dbHelperBusiness.RollbackTransaction();
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters) 设置一批实体的设定列的值
		/// <summary>
		/// 设置一批实体的设定列的值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">名字</param>
        /// <param name="values">设置键值对</param>
        /// <param name="parameters">需要需改的列值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int returnValue = 0;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    dbHelperBusiness.BeginTransaction();
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    string[] ids = null;
						    // When name is "id" in any casing, the values are used directly as Ids
						    // and no lookup query runs; any other column name is resolved to Ids
						    // through GetProperties. A null name throws NullReferenceException
						    // here, inside the try, so the catch rolls back. For name ID and
						    // values {1, 2} the Ids become "1" and "2".
						    if (name.ToLower() != "id")
						    {
							    ids = manager.GetProperties(name, values, GvOrganizeEntity.FieldId);
						    }
						    else
						    {
							    // Each value is turned into its string form; a null entry stays
							    // null and reaches GetUpdateLog and SetProperty as a null Id.
							    ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
						    }
						    foreach (string id in ids)
						    {
							// A list of column/value pairs is applied to each row, in contrast
							// with the single-pair overload above.
							string logText = manager.GetUpdateLog(id, parameters);
							returnValue += manager.SetProperty(id, parameters);
						        BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "SetProperty05，更新(id:" + id + ")：" + logText, MethodBase.GetCurrentMethod());
                            }


					        // All lookups and updates made by this call are committed together
					        // here.
					        dbHelperBusiness.CommitTransaction();
					    }
					    catch (Exception ex)
					    {
                            dbHelperBusiness.RollbackTransaction();
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
		#endregion

		#region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 批量更新字段
		/// <summary>
		/// 批量更新字段
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键数组集合</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int returnValue = 0;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
				        try
				        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
	                        GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
                            // The two arrays are paired by position, so their lengths must match.
                            // A mismatch is logged here and thrown before the transaction begins
                            // and before any row is touched: ids {"1","2"} with updateValues {"A"}
                            // gives lengths 2 and 1, and nothing is updated. The thrown exception
                            // also passes through both catch blocks below, which log it again.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception errorException = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, errorException);
                                throw errorException;
                            }

                            // Begun only after the length check passes, so the transaction spans
                            // exactly the per-row updates.
                            dbHelperBusiness.BeginTransaction();
                            // k walks updateValues in step with the foreach over ids.
                            int k = 0;
                            foreach (string id in ids)
                            {
                                // Position k pairs ids[k] with updateValues[k]: for ids {"7","8"}
                                // and updateValues {"X","Y"}, row 7 gets X and row 8 gets Y in
                                // updateField.
                                string logText = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[k]));
                                // Affected-row counts are summed, so the result is the total over
                                // all pairs.
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[k]));
                                k++;
					        }
						    // One summary entry is written after the loop rather than one per row,
						    // listing every id and every new value, for example ids in (7,8) with
						    // values X,Y.
						    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）", MethodBase.GetCurrentMethod());
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

		#endregion

		#region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 批量按照Code更新字段
		/// <summary>
		/// 批量按照Code更新字段
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int returnValue = 0;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
                            // The transaction begins before the loop. A shorter updateValues array
                            // makes updateValues[k] throw IndexOutOfRangeException inside the try,
                            // so the catch rolls back the rows already updated; values beyond
                            // codes.Length are ignored.
                            dbHelperBusiness.BeginTransaction();
                            int k = 0;
                            foreach (string code in codes)
                            {
                                // Each code is paired with the value at the same position and
                                // passed to the manager's SetProperty overload that takes a where
                                // pair and a set pair. The row is therefore selected by Code
                                // directly rather than through a looked-up Id, and no per-row
                                // update log is built.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(GvOrganizeEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[k]));
                                k++;
					        }
					        // The single summary entry is written before CommitTransaction is
					        // called, whereas BatchSetDeleteByCodes logs only after its commit.
					        BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）", MethodBase.GetCurrentMethod());
					        dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

		#endregion

		#region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 根据条件取得一个属性值
		/// <summary>
		/// 根据条件取得一个属性值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">查询字段</param>
        /// <param name="values">查询值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>条件查询得到的结果数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string[] valueReturn = null;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
					// The in-list of values is joined for the log text; a null values array makes
					// string.Join throw before the business query runs.
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField, MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // Returns the targetField values of the rows whose fieldName matches
						    // any of values; the starting null is replaced by the manager's array.
						    valueReturn = manager.GetProperties(fieldName, values, targetField);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return valueReturn;
        }
		#endregion
		
		#region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField) 根据条件取得一组实体
		/// <summary>
		/// 根据条件取得一批属性值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">查询字段</param>
        /// <returns>条件查询得到的实体值集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string[] valueReturn = null;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField, MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // Same flow as the overload above, but the rows are selected by a list
						    // of key/value conditions rather than by one column and a list of
						    // values.
						    valueReturn = manager.GetProperties(whereParameters, targetField);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return valueReturn;
        }
		#endregion
		
		#region public string Add(BaseUserInfo userInfo, GvOrganizeEntity entity, out string statusCode, out string statusMessage) 增加数据 带消息反馈信息
        /// <summary>
        /// 增加数据 带消息反馈信息
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">数据实体</param>
		/// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态信息</param> 
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, GvOrganizeEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string returnValue = string.Empty;
            // statusCode starts empty and is set to OKAdd only after AddEntity returns.
            // statusMessage is assigned only on success, which the compiler accepts because every
            // failure path throws.
            statusCode = string.Empty;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					dbHelperUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // AddEntity returns the new record's key, which becomes the method
						    // result and appears in the audit entry.
						    returnValue = manager.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Logged after the insert, inside the inner try, so a failed insert
                            // leaves no Add audit entry, only an exception log.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "Add，新增实体(Id:" + returnValue + ")", MethodBase.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
		#endregion

		#region public int Update(BaseUserInfo userInfo, GvOrganizeEntity entity, out string statusCode, out string statusMessage) 更新数据 带消息反馈信息
        /// <summary>
        /// 更新数据 带消息反馈信息
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">数据实体</param>
		/// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态信息</param> 
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, GvOrganizeEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int returnValue = 0;
            statusCode = string.Empty;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Declared outside the business helper's using block so that the update log
                    // survives past that block and can be written after the business connection is
                    // closed.
                    string loggingSessionInfo = string.Empty;

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // Built before UpdateEntity writes the entity, so it is computed
						    // against the row as it was stored before the change.
						    loggingSessionInfo = manager.GetUpdateLog(entity);
						    returnValue = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }

                        // Reached only when the inner try completed normally, since an exception
                        // from the inner block is rethrown past this line; the business connection
                        // is already closed when this entry is written.
                        BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "Update，更新日志(Id:" + entity.Id.ToString() + ")：" + loggingSessionInfo, MethodBase.GetCurrentMethod());
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
		#endregion

		#region public int SetDeleted(BaseUserInfo userInfo, string id) 根据Id修改删除标志（不能真正删除掉）
		/// <summary>
		/// 根据Id修改删除标志（不能真正删除掉）
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">主键值</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int returnValue = 0;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // The soft delete is logged before it runs, so the entry is written even if
                    // the flag change then fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "SetDeleted01，设置删除标志(Id:" + id + ")", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // Returns the manager's affected-row count for the flagged Id; no
						    // transaction is opened.
						    returnValue = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
		#endregion

		#region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 根据用户自定义条件修改删除标志
		/// <summary>
		/// 根据用户自定义条件修改删除标志
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">用户属性</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int returnValue = 0;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // As in the single-condition GetProperty, a null parameter.Value throws here
                    // before the business database is opened.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "SetDeleted02，设置删除标志，条件：" + parameter.Key + "=" + parameter.Value.ToString(), MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    returnValue = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
		#endregion

		#region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters) 根据用户自定义条件修改删除标志
		/// <summary>
		/// 根据用户自定义条件修改删除标志
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">用户属性</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int returnValue = 0;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "SetDeleted03，设置删除标志：" + ConvertUtil.ParametersToString(parameters), MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // All conditions in the list are passed to the manager in one call,
						    // with no transaction around it.
						    returnValue = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
		#endregion

		#region public int SetDeletedByCode(BaseUserInfo userInfo, string code) 根据Code修改一个实体
		/// <summary>
		/// 根据Code修改一个实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">唯一索引编码</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int returnValue = 0;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // The code is resolved to an Id first, and that Id is then
						    // soft-deleted; the audit entry written afterwards records the
						    // resolved Id rather than the code.
						    string id = manager.GetIdByCode(code);
						    returnValue = manager.SetDeleted(id);
						    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "SetDeletedByCode，设置删除标志(Id:" + id + ")", MethodBase.GetCurrentMethod());
                    }
                    catch (Exception ex)
                    {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
		#endregion

		#region public string BatchAdd(BaseUserInfo userInfo, GvOrganizeEntity[] entities, out string statusCode, out string statusMessage) 批量增加一批实体
		/// <summary>
		/// 批量增加一批实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="entities">更新的实体</param>
		/// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态信息</param> 
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, GvOrganizeEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string returnValue = string.Empty;
            statusCode = string.Empty;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
                            // One transaction covers every insert of the batch, so the first
                            // AddEntity that throws rolls back all inserts made before it.
                            dbHelperBusiness.BeginTransaction();
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    foreach (GvOrganizeEntity entityInfo in entities)
						    {
							    // returnValue is overwritten on each pass, so the method returns
							    // the key of the last entity added; for an empty array it stays
							    // string.Empty while the status is still set to OKAdd.
							    returnValue = manager.AddEntity(entityInfo);
                                // One audit entry per inserted entity, each written before the
                                // commit.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "BatchAdd，批量新增实体(Id:" + returnValue + ")", MethodBase.GetCurrentMethod());
                            }

                            // The status is set after the loop, so OKAdd reports that the whole
                            // batch was inserted.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelperBusiness.CommitTransaction();
					    }
					    catch (Exception ex)
					    {
                            dbHelperBusiness.RollbackTransaction();
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }		
		#endregion
		
		#region public int BatchUpdate(BaseUserInfo userInfo, GvOrganizeEntity[] entities, out string statusCode, out string statusMessage) 批量更新一批实体
		/// <summary>
		/// 批量更新一批实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
		/// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态信息</param> 
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, GvOrganizeEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int returnValue = 0;
            statusCode = string.Empty;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    // Begun before the manager is created; every entity update in the loop
						    // shares this transaction.
						    dbHelperBusiness.BeginTransaction();
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    foreach (GvOrganizeEntity entityInfo in entities)
						    {
							    // Each entity's update log is captured before its own UpdateEntity
							    // call.
							    string loggingSessionInfo = manager.GetUpdateLog(entityInfo);
							    // Counts are summed: three entities that each update one row
							    // return 3.
							    returnValue += manager.UpdateEntity(entityInfo);
						        BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "BatchUpdate，批量更新实体(Id:" + entityInfo.Id + ")：" + loggingSessionInfo, MethodBase.GetCurrentMethod());
                            }

                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
		#endregion

		#region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids) 根据Ids修改删除标志（不能真正删除掉）
		/// <summary>
		/// 根据Ids修改删除标志（不能真正删除掉）
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键值集合</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int returnValue = 0;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
					// The whole Id list is logged before the deletion runs; string.Join throws
					// ArgumentNullException when ids is null, before any business work.
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids), MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    dbHelperBusiness.BeginTransaction();
						    // All Ids are flagged with a single SetDeleted call on the array, and
						    // the transaction around it makes that call commit or roll back as one
						    // unit.
						    returnValue = manager.SetDeleted(ids);

                            dbHelperBusiness.CommitTransaction();
					    }
					    catch (Exception ex)
					    {
                            dbHelperBusiness.RollbackTransaction();
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

		#region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes) 根据Codes修改删除标志（不能真正删除掉）
		/// <summary>
		/// 根据Codes修改删除标志（不能真正删除掉）
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="codes">主键值集合</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int returnValue = 0;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
                	dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // Codes are turned into Ids before the transaction begins, so this
						    // lookup is not part of it.
						    string[] ids = manager.GetProperties(GvOrganizeEntity.FieldCode, codes, GvOrganizeEntity.FieldId);
						    dbHelperBusiness.BeginTransaction();
						    // The resolved Ids, not the codes, are passed to SetDeleted.
						    returnValue = manager.SetDeleted(ids);
						    dbHelperBusiness.CommitTransaction();

							// Logged only after CommitTransaction returns, so the entry lists the
							// Ids of a committed deletion; the text names the operation
							// BatchDeleteByCodes.
							BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "BatchDeleteByCodes，批量设置删除标志 Ids：" + string.Join(",", ids), MethodBase.GetCurrentMethod());
                    }
                    catch (Exception ex)
                    {
                        dbHelperBusiness.RollbackTransaction();
						BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						throw ex;
					}
					finally
					{
                        dbHelperBusiness.Close();
                    }
                }
            }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public interface IGvOrganizeServiceAuto
		
		#region public string Add(BaseUserInfo userInfo, GvOrganizeEntity entity, bool identity, out string statusCode, out string statusMessage) 增加数据，返回主键，还可以设置新增的主键不会自增量增加，类似conn、userId这样的ID不会自增量增加
        /// <summary>
        /// 增加数据，返回主键，还可以设置新增的主键不会自增量增加，类似conn、userId这样的ID不会自增量增加
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">数据实体</param>
        /// <param name="identity">主键是否为自增列</param>
		/// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态信息</param> 
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, GvOrganizeEntity entity, bool identity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string returnValue = string.Empty;
            statusCode = string.Empty;

			using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
			{
				try
				{
					dbHelperUserCenter.Open(this.UserCenterDbConnection);
					// Logs a fixed text before the insert and without the entity's key, because
					// the key is known only after manager.Add returns.
					BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
				    {
					    try
					    {
						    dbHelperBusiness.Open(this.BusinessDbConnection);
						    GvOrganizeManager manager = new GvOrganizeManager(dbHelperBusiness, userInfo);
						    // Unlike the other Add, the status code comes from the manager's Add
						    // through its out parameter rather than being set to OKAdd here; that
						    // call overwrites the empty initial value.
						    returnValue = manager.Add(entity, out statusCode);
                            // The message is looked up from whatever code the manager reported.
                            statusMessage = manager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
						    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
						    throw ex;
					    }
					    finally
					    {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
		#endregion

		#endregion
	}
}
