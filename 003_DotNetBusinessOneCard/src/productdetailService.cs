/*
 * Exposes the product-detail table as a WCF service in which each public method follows one
 * pattern. It starts a debug timer, writes a text log line and opens a user-center connection for
 * operation and exception records. It then opens a separate business connection where the table
 * work runs, mostly through a productdetailManager, closes both connections and stops the timer.
 * Methods differ mainly in the call made on the business side and in whether a business
 * transaction wraps it. Add2 and SetDeleted2 also recompute a parent product's Price from its
 * detail rows. The only instance state is the service-name log label and two connection strings
 * read from BaseSystemInfo when an instance is created.
 */
using System;  
using System.Collections.Generic;  
using System.Data;
using System.Data.Common;  
using System.Reflection;  
using System.ServiceModel;
using DotNet.Business;  
using DotNet.Utilities; 
using Newtonsoft.Json;

namespace DotNet.Business.OneCard
{ 
	/// <summary>
	/// 产品详情表
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class productdetailService : MarshalByRefObject, IproductdetailService, IproductdetailServiceAuto
    {
		//服务名
        private string serviceName = "productdetail";
		/// <summary>
		/// 用户中心数据库连接
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

		/// <summary>
		/// 业务数据库连接
		/// </summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

		#region GetDataTable
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">待查询字段名  in</param>
        /// <param name="values">待查询值数组 in，注意，数组一般按升序排序</param>
        /// <returns>实体DataTable </returns>
        public DataTable GetDataTable(BaseUserInfo userInfo,
            string fieldName, string[] values)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Fetches every row whose fieldName column matches one of values, always ordered by
            // FieldSortCode whatever the caller wants. The text log shows the values joined with
            // commas: fieldName Code with values {"A1","B2"} is logged as "Code in (A1,B2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01"
                + "， 返回数据：" + "*" + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")");            
            
            // This empty table is only a placeholder. Every success path replaces it with the
            // manager's table, and every failure rethrows, so callers never receive it.
            DataTable returnValue = new DataTable(productdetailEntity.TableName);

            // The user-center helper is opened first and stays open around the business work,
            // because both the operation log entry and any exception record are written through
            // it. The using block disposes it after the finally block below has closed it.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    // A failure while opening this connection happens before any business work and
                    // reaches only the outer catch.
                    dbHelper.Open(UserCenterDbConnection);
                    // The operation log entry is written before the query runs, so the call is
                    // recorded even if the business query then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // A second helper is built from the business database type, which is
                    // configured separately from the user-center type. The product-detail manager
                    // works only through this helper.
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            // If opening the business connection fails, the inner catch records it
                            // through the user-center helper that is already open.
                            dbHelperBus.Open(BusinessDbConnection);
                            // The manager is bound to the business helper and the calling user, so
                            // the queries it issues run on that open connection.
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);                           

                        //====================   
                            returnValue = dataLogic.GetDataTable(fieldName, values, productdetailEntity.FieldSortCode);
                            // The table name is overwritten so clients always see
                            // productdetailEntity.TableName, whatever name the manager gave its
                            // table.
                            returnValue.TableName = productdetailEntity.TableName;
                        //====================   
						}
						catch (Exception ex)
						{
							// Inner failures are recorded through the user-center helper, which is
							// still open here, and rethrown. The outer catch below then records
							// the same exception a second time before it leaves the method.
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							// Closing in finally releases the business connection on both the
							// success path and the rethrow path, and it does so before the
							// user-center connection closes.
							dbHelperBus.Close();
						}
					}
				}
				catch (Exception ex)
				{
					// Catches failures from opening the user-center connection or writing the
					// operation log, as well as anything rethrown from the inner block.
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					// This close runs after the inner finally, so the user-center helper stays
					// available for every log or exception write in the inner block.
					dbHelper.Close();
				}
			}
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			// EndDebug above runs only when nothing was thrown, so a failed call has a StartDebug
			// with no matching EndDebug.
			return returnValue;
		}


		/// <summary>
        /// 获取数据表02
		/// </summary>
        /// <param name="userInfo">用户</param>
		/// <param name="selectField">选择的列</param>
		/// <param name="whereSql">条件( where 之后的部分)</param>
		/// <param name="sort">排序( order by 之后的部分)</param>
		/// <returns>返回数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Runs a free-form query: selectField, whereSql and sort go to the manager as column
            // list, condition text and ordering text. All three may be null, and only sort gets a
            // default here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表02" + "，返回DT："
            + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to FieldSortCode, so results keep a defined order;
            // sort = "" becomes the sort-code column. The text log above still shows the value the
            // caller passed.
            if (string.IsNullOrEmpty(sort))
            {
                sort = productdetailEntity.FieldSortCode;
            }

            DataTable returnValue = new DataTable(productdetailEntity.TableName);
            
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    dbHelper.Open(UserCenterDbConnection);
                    // The log label distinguishes this overload from the other GetDataTable
                    // overloads in the operation log. As before, the entry is written before the
                    // business connection opens.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);                           

                        //====================   
                            returnValue = dataLogic.GetDataTable(selectField, whereSql, sort);
                            returnValue.TableName = productdetailEntity.TableName;
                        //====================   
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}		
		#endregion

        #region GetDataTable 参数式查询
        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">查询条件参数串</param>
        /// <param name="selectField">选择的列</param>
        /// <param name="sort">排序</param>
        /// <returns>返回数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Parameterised counterpart of GetDataTable02: conditions arrive as column/value pairs
            // instead of a where string. ConvertUtil.ParametersToString renders them for the text
            // log only, and the pairs themselves go to the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表03" + "，返回DT："
            + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same default as GetDataTable02: a null or empty sort becomes FieldSortCode before
            // the manager sees it.
            if (string.IsNullOrEmpty(sort))
            {
                sort = productdetailEntity.FieldSortCode;
            }

            DataTable returnValue = new DataTable(productdetailEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection);
                            // The manager overload takes the arguments in a different order from
                            // this method: selectField first, then the parameter list, then sort.
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);

                            //====================   
                            returnValue = dataLogic.GetDataTable(selectField, parameters, sort);
                            returnValue.TableName = productdetailEntity.TableName;
                            //====================   
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region GetDataTableByPage
        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="selectField">选择的列</param>
        /// <param name="whereSql">条件( where 之后的部分)</param>
        /// <param name="sort">排序( order by 之后的部分)</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页容量(每页最大记录数)</param>
        /// <param name="group">分组( group by 之后的部分)</param>
        /// <returns>返回数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount,
            string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Returns one page of rows and, through recordCount, the total that the paging query
            // reports. Unlike GetDataTable02 and 03, sort gets no default here and is a required
            // positional argument.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取分页数据表01" + "，分页取DT："
                + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            
            // Placeholder only; the paging call below replaces it on success.
            DataTable returnValue = new DataTable(productdetailEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Paging bypasses productdetailManager and calls
                            // DbLogic.GetDataTableByPage directly with the business helper, the
                            // table name and the FieldId column. The out recordCount is filled by
                            // that call.
                            dbHelperBus.Open(BusinessDbConnection);

                            //取指定页的数据
                            returnValue = DbLogic.GetDataTableByPage(dbHelperBus, out recordCount, productdetailEntity.TableName,
                            productdetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            
                            // As in the other queries, the table name is forced to the entity's
                            // table name after the call.
                            returnValue.TableName = productdetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
		}  
		#endregion

		#region GetEntity
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
		public productdetailEntity GetEntity(BaseUserInfo userInfo, string id)
		{
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Loads one row by primary key through the manager. The value GetEntity returns,
            // including for an id that matches nothing, reaches the caller unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);

            // Starts as null and is replaced only by the manager's answer; failures rethrow
            // instead of returning it.
            productdetailEntity returnValue = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);

                        //====================                       
                            returnValue = dataLogic.GetEntity(id);
                        //====================
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}        
		#endregion

        #region GetEntityByCode
        /// <summary>
        /// 按编号获取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public productdetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {  
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Looks up a single entity by its code column instead of the key. Otherwise it mirrors
            // GetEntity, including writing the operation log before the lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode" + "，获取实体 Code：" + code);

            productdetailEntity returnValue = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);

                        //====================                       
                            returnValue = dataLogic.GetEntityByCode(code);  
                        //====================
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region GetIdByCode
        /// <summary>
        /// 根据编号获取Id
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {   
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Resolves a code to its Id by asking the manager for the FieldId column of the row
            // whose FieldCode equals code. This is the same single-value lookup the GetProperty
            // overloads use.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode" + "，根据 Code："
                + code + "，获取 Id");

            // Starts as string.Empty and is overwritten with whatever the manager's GetProperty
            // returns.
            string returnValue = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {   
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);

                        //====================   
                            returnValue = dataLogic.GetProperty(
                                new KeyValuePair<string,object>(productdetailEntity.FieldCode, code), productdetailEntity.FieldId);
                        //====================   
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }        
		#endregion

		#region GetNameByCode
        /// <summary>
        /// 根据编号获取Name
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Same lookup as GetIdByCode with a different target: the condition is still FieldCode
            // = code, but the value is read from the FieldName column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode" + "，根据 Code："
                + code + "，获取 Name");

            string returnValue = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);

                        //====================   
                            returnValue = dataLogic.GetProperty(
                                new KeyValuePair<string,object>(productdetailEntity.FieldCode, code), productdetailEntity.FieldName);
                        //====================   
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}		
		#endregion

        #region GetNameById
        /// <summary>
		/// 根据Id获取Name
		/// </summary>
        /// <param name="userInfo">用户</param>
		/// <param name="Id">Id</param>
		/// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
		{
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition is on FieldId rather than FieldCode: Id "42" builds the pair (FieldId,
            // "42") and reads FieldName from that row. It gives the same result as
            // GetProperty(userInfo, Id, FieldName).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById" + "，根据 Id："
                + Id + "，获取 Name");

            string returnValue = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);

                        //####################
                            returnValue = dataLogic.GetProperty(
                                new KeyValuePair<string,object>(productdetailEntity.FieldId, Id), productdetailEntity.FieldName);
                        //####################
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}		
		#endregion

        #region GetProperty
        /// <summary>
        /// 根据Id获取指定属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列返回的值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Reads the single column named by targetField from the row with the given key.
            // targetField is passed through unchanged as the column to read.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty01" + "，根据 Id ："
                + id + " ，获取数据列：" + targetField);

            string returnValue = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);                            
                            // The key is wrapped as a (FieldId, id) pair, so one manager overload
                            // serves both key lookups and arbitrary single-condition lookups.
                            returnValue = dataLogic.GetProperty(new KeyValuePair<string, object>(productdetailEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据条件获取指定属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件值对</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列返回的值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Generalises the key lookup: any single column/value pair selects the row, and
            // targetField names the column whose value is returned.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty02" + "，根据条件：" 
                + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string returnValue = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);                            
                            // The pair is forwarded unchanged; what happens when several rows
                            // match is decided inside the manager.
                            returnValue = dataLogic.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);      
            return returnValue;
        }

        /// <summary>
        /// 根据条件获取指定属性 参数式查询
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件值对</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列返回的值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Accepts several condition pairs and hands them to the manager as a list.
            // ConvertUtil.ParametersToString formats them only for the text log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty03" + "，根据条件："
                + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string returnValue = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);                            
                            returnValue = dataLogic.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);          
            return returnValue;
        }
		#endregion
                
		#region SetProperty
        /// <summary>
        /// 根据Id设置指定列的值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">列名值字典</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Writes the columns listed in parameters on the row with the given id and returns the
            // manager's affected-row count. Unlike the read methods, the operation log entry is
            // written only after the update succeeds, and it carries a description of the change.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id
                + ")：" + ConvertUtil.ParametersToString(parameters));
            
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No operation log entry is written at this point. The connection is opened
                    // now so it is ready for the entry after the update and for exception records.
                    dbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);                            
                            // The change description is built before SetProperty runs, so anything
                            // it reads from the row is read before the write.
                            string updateLog = dataLogic.GetUpdateLog(id, parameters);       
                            returnValue = dataLogic.SetProperty(id, parameters);
                            // Logged through the user-center helper with the id and the change
                            // text, in the form 更新 (Id:7)： followed by the description.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(),
                                "更新 (Id:" + id + ")：" + updateLog);                          
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据条件设置列的值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">条件值对</param>
        /// <param name="parameters">列名值字典</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Uses one condition pair to find a single row id, then applies parameters to that id.
            // Even if the condition matches several rows, only the one id returned by GetProperty
            // is updated.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty02" 
                + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新："
                + "（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);                            
                            // The key is resolved first, so the description, the update and the
                            // log entry are all keyed by id in the same way as SetProperty01.
                            string id = dataLogic.GetProperty(whereParameter, productdetailEntity.FieldId);
                            string updateLog = dataLogic.GetUpdateLog(id, parameters);                                                       
                            returnValue = dataLogic.SetProperty(id, parameters);
                            // The entry records the resolved id rather than the original
                            // condition, so it can be matched to the row that was changed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")："
                                + updateLog);    
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据条件设置列的值 参数式查询
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件值对</param>
        /// <param name="parameters">列名值字典</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Applies the same column changes to every row matching the condition list, one id at
            // a time, and returns the summed affected counts. This method starts no business
            // transaction; SetProperty04 and 05 wrap the same kind of loop in one.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty03" + "，条件（："       
                + ConvertUtil.ParametersToString(whereParameters) + "），更新："
                + "（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);                            
                            // All matching ids are collected before any update runs, so the loop
                            // works on a fixed set even if the updates change the columns used in
                            // the condition.
                            string[] ids = dataLogic.GetProperties(whereParameters, productdetailEntity.FieldId);
                            // If the condition matches ids 3 and 8 and each update touches one
                            // row, returnValue ends at 1 + 1 = 2. With no match, returnValue stays
                            // 0 and no log entries are written.
                            foreach (string id in ids) //逐一修改
                            {
                                string updateLog = dataLogic.GetUpdateLog(id, parameters);        
                                returnValue += dataLogic.SetProperty(id, parameters);
                                // One log entry is written per id, each with its own description
                                // taken before that id's update.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + updateLog);                                  
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

    	/// <summary>
        /// 根据另一列的值取Id然后设置指定列的值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">目标列名</param>
        /// <param name="values">值数组</param>
        /// <param name="parameter">更新值对</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Selects the rows whose column name holds any of values, then sets one column/value
            // pair on each, all inside one business transaction. Returns the summed affected rows.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty04" + "，条件："
                + "（" + name + ":" + string.Join(",", values) + "），更新：" 
                + "（" + ConvertUtil.ParametersToString(parameter) + "）");   
        
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbHelperBus.Open(BusinessDbConnection);
                            // The transaction starts before the id lookup, so the lookup and every
                            // update run on the same transactional connection. They either commit
                            // together at the end or are undone by the rollback in the catch.
                            dbHelperBus.BeginTransaction();
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);
                            //取出Id数组
                            string[] ids = dataLogic.GetProperties(name, values, productdetailEntity.FieldId);
                            // With name "Code" and values {"A","B"} matching ids 4 and 9, the loop
                            // makes two updates; if each affects one row, the method returns 2.
                            foreach (string id in ids) //逐一修改
                            {
                                string updateLog = dataLogic.GetUpdateLog(id, parameter);        
                                returnValue += dataLogic.SetProperty(id, parameter);
                                // Log entries go through dbHelper, a separate connection outside
                                // this transaction, so entries already written stay in place if a
                                // later update triggers the rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), 
                                    "更新(id:" + id + ")：" + updateLog);  
                            }
                            // The commit happens only after every id has been updated; any
                            // exception skips it and reaches the rollback below.
                            dbHelperBus.CommitTransaction(); //提交事务
						}
						catch (Exception ex)
						{
                            // The rollback runs before the exception is recorded, so the pending
                            // updates are undone before the finally block closes the connection.
                            dbHelperBus.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据另一列的值取Id然后设置列的值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">列名</param>
        /// <param name="values">值</param>
        /// <param name="parameters">列名值字典</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Like SetProperty04, but applies a list of column/value pairs to each selected row
            // and handles the column name id specially.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty05" + "，条件："
                + "（" + name + ":" + string.Join(",", values) + "），更新：" 
                + "（" + ConvertUtil.ParametersToString(parameters) + "）");   
        
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbHelperBus.Open(BusinessDbConnection);
                            dbHelperBus.BeginTransaction();
                            
                            // The manager is created inside the open transaction, so both the id
                            // lookup and the updates in the loop belong to it.
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);
                            //取出Id数组
                            string[] ids = null;
                            // When name is id in any letter case ("id", "Id", "ID"), values are
                            // already keys and the lookup is skipped. Any other name is first
                            // resolved to ids through GetProperties.
                            if (name.ToLower() != "id")
                            {
                                ids = dataLogic.GetProperties(name, values, productdetailEntity.FieldId);
                            }
                            else
                            {
                                // Converts each key to text without a query and keeps nulls as
                                // nulls: values {5, "x", null} become {"5", "x", null}. Duplicates
                                // are kept, so a repeated key is updated and logged once per
                                // occurrence.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Each id gets its own description, update and log entry, in array
                            // order.
                            foreach (string id in ids) //逐一修改
                            {
                                string updateLog = dataLogic.GetUpdateLog(id, parameters);        
                                returnValue += dataLogic.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), 
                                    "更新(id:" + id + ")：" + updateLog);  
                            }
                            // Reached only when every id succeeded; the loop's results become
                            // visible together.
                            dbHelperBus.CommitTransaction(); //提交事务
						}
						catch (Exception ex)
						{
                            dbHelperBus.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }   

        /// <summary>
        /// 批量设置列的值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">主键数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新值数组</param>
        /// <returns>影响的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Pairs ids and updateValues by position and writes updateValues[i] into updateField
            // of row ids[i], all in one business transaction, returning the summed affected rows.
            // The text log joins both arrays, so it shows the intended pairing.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchProperties" + "，批量更新数据： "
                + "条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");  
        
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    dbHelper.Open(UserCenterDbConnection);
                    // An entry marking the start of the batch is written before any work begins.
                    // One further entry per updated id follows in the loop.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);

                            // Arrays of different lengths are refused before the transaction
                            // starts, because positional pairing would otherwise leave ids without
                            // a value or values without an id; 3 ids with 2 values throw here.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex1 = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex1);
                                // The refusal is recorded and then thrown inside the try, so the
                                // catch blocks below handle it like any other failure.
                                throw ex1;
                            }
                            dbHelperBus.BeginTransaction();                            
                            // no is the shared position into updateValues and advances once per
                            // id: ids {"a","b"} with values {"1","2"} set a to 1, then b to 2.
                            int no = 0;
                            foreach (string id in ids)
                            {
                                string updateLog = dataLogic.GetUpdateLog(id,
                                    new KeyValuePair<string, object>(updateField, updateValues[no]));//更新列

                                // Each row gets a single-column pair built for its position,
                                // matching the pair used for its description just above.
                                returnValue += dataLogic.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[no]));//更新

                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), 
                                    "更新(id:" + id + ")：" + updateLog);

                                no++;
                            }
                            // All positional updates commit together; an exception at any position
                            // rolls back the earlier ones.
                            dbHelperBus.CommitTransaction();
						}
						catch (Exception ex)
						{
                            dbHelperBus.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }  

        /// <summary>
        /// 按编号批量设置列的值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新值数组</param>
        /// <returns>影响的行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Positional batch update keyed by code: codes[i] selects the rows and updateValues[i]
            // is written into updateField, inside one business transaction. It uses the manager's
            // condition-based SetProperty instead of resolving ids first, so each log entry holds
            // the code, column and new value rather than a before-update description.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchPropertiesByCode" + "，批量对应更新数据： "
                + "条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");           
        
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);                 
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);
                            // updateValues is indexed by the same position as codes, so it needs
                            // at least as many entries. A shorter array throws
                            // IndexOutOfRangeException inside the try and leads to the rollback
                            // below.
                            dbHelperBus.BeginTransaction();                            
                            int no = 0;
                            foreach (string code in codes)
                            {                               
                                // Both the condition (FieldCode, code) and the update
                                // (updateField, value) are single pairs, and each call's affected
                                // count is added into returnValue.
                                returnValue += dataLogic.SetProperty(
                                    new KeyValuePair<string, object>(productdetailEntity.FieldCode, code),
                                    new KeyValuePair<string, object>(updateField, updateValues[no]));//更新
                                // One entry per code is written after that code's update, through
                                // the user-center helper outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code("
                                    + code + ")，字段（" + updateField + "）：" + updateValues[no]);
                                no++;
                            }
                            dbHelperBus.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBus.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }  
		#endregion

  		#region GetProperties
        /// <summary>
        /// 根据另一列的值取目标列
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值数组</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列串数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName
            , string[] values, string targetField)
		{
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Returns the targetField value of each row whose fieldName is among values, as a
            // string array. The write methods use the same manager call with FieldId as the target
            // to turn codes or other values into keys.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties01" + "，根据条件："
                + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            // Stays null only when the manager call throws, and then the exception is rethrown, so
            // callers never receive the null.
            string[] returnValue = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);
                            returnValue = dataLogic.GetProperties(fieldName, values, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

        /// <summary>
        /// 根据条件取目标列
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列串数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo
            , List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Condition-list variant: whereParameters select the rows and targetField names the
            // column collected. SetProperty03 uses the same manager overload to gather ids.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties02" + "，条件：" 
                + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] returnValue = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);
                            returnValue = dataLogic.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
		#endregion

        #region Add
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态描述</param>
        /// <returns>新添加实体的Id</returns>
		public string Add(BaseUserInfo userInfo, productdetailEntity entity, out string statusCode, out string statusMessage)
		{
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Inserts one entity and returns the new Id the manager reports, setting statusCode to
            // OKAdd and statusMessage to the manager's text for that code. No business transaction
            // is opened; the insert is a single manager call.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Add");  
            
            string returnValue = string.Empty;
            // statusCode is reset first so it has a defined value. statusMessage is assigned only
            // on the success path, which the compiler accepts because every failure leaves through
            // an exception.
            statusCode = string.Empty;
            
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);
                            returnValue = dataLogic.AddEntity(entity);
                            // The status code is the enum member's name as text, and
                            // GetStateMessage maps that text to its message.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dataLogic.GetStateMessage(statusCode);
                            // The insert is logged only after it succeeds, with the new Id in the
                            // description.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(),"新增，Id（" + returnValue +")");
                        }
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);      
			return returnValue;
		}
		#endregion

		#region Update
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态描述</param>
        /// <returns>影响的行数</returns>
		public int Update(BaseUserInfo userInfo, productdetailEntity entity, out string statusCode, out string statusMessage)
		{
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Updates one entity and returns the manager's affected-row count, along with the
            // OKUpdate status code and its message.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Update");  
            
            int returnValue = 0;
            statusCode = string.Empty;
            string updateString = string.Empty;
            
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo); 
                        //####################
                            updateString = dataLogic.GetUpdateLog(entity);                            
                            // The change description is built from the incoming entity before
                            // UpdateEntity runs, so whatever it reads from storage is read before
                            // the write.
                            returnValue = dataLogic.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dataLogic.GetStateMessage(statusCode);
                            // entity.Id.ToString() requires Id to be set on the incoming entity.
                            // The entry reads 更新：Id（7）， followed by the description.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" 
                                + entity.Id.ToString() + "），" + updateString);
                        //####################                         
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);      
			return returnValue;
        }
		#endregion

        #region SetDeleted
        /// <summary>
        /// 置为删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Flags the row with the given key through the manager's SetDeleted and returns the
            // affected count. The operation log entry with the id is written before the change is
            // attempted, so it exists even when the change fails.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted01" + "，Id（" + id + "）");  
            
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection); 
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);
                            // The second argument is false here, as in the parameter-list and
                            // id-array overloads below; the single-pair overload is called without
                            // it.
                            returnValue = dataLogic.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);      
            return returnValue;
        }
        
        /// <summary>
        /// 置为删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Applies the deleted state to rows matching one column/value pair. The condition
            // appears in both the text log and the operation log, and both are written before the
            // change.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted02" + "，条件：" 
                + parameter.Key + "=" + parameter.Value.ToString());  
            
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" 
                        + parameter.Key + "=" + parameter.Value.ToString() );
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection);  
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);
                            // This manager overload takes only the pair, with no flag argument.
                            returnValue = dataLogic.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally   
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);      
            return returnValue;
        }
        
        /// <summary>
        /// 置为删除状态 参数式查询
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件参数值对列表</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Parameter-list counterpart of SetDeleted02. The list is formatted once for the text
            // log and again for the operation log entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted03" + "，参数："
                + ConvertUtil.ParametersToString(parameters));  
            
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" +
                        ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection); 
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);
                            returnValue = dataLogic.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally   
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);      
            return returnValue;
		}
        
        /// <summary>
        /// 按编号置为删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">唯一编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Sets the deleted state on rows whose FieldCode equals code through the manager's
            // pair overload. Unlike SetDeleted02, the operation log entry comes after the change,
            // so it is written only when the call succeeds.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeletedByCode" + "，Code（" + code + "）");  
                        
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);         
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection); 
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);                            
                            returnValue = dataLogic.SetDeleted(new KeyValuePair<string, object>(productdetailEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally   
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);      
            return returnValue;
		}
		#endregion

        #region BatchAdd
        /// <summary>
        /// 批量添加实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态描述</param>
        /// <returns>新添加的最后一个实体的Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, productdetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Inserts every entity inside one business transaction, so all inserts commit together
            // or the catch rolls them all back. Returns the Id of the last insert.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchAdd");  
            
            // Each insert overwrites returnValue, so inserts producing ids 11, 12 and 13 return
            // 13. An empty array skips the loop, returns string.Empty and still reports OKAdd.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    dbHelper.Open(UserCenterDbConnection);

                  
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbHelperBus.Open(BusinessDbConnection);
                            dbHelperBus.BeginTransaction();
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);
                            foreach (productdetailEntity entity in entities)
                            {
                                returnValue = dataLogic.AddEntity(entity);
                                // One entry per inserted Id, written through dbHelper outside the
                                // business transaction, so entries already written remain after a
                                // rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue +"）");
                            }
                            // The status is set before the commit; if the commit throws, the
                            // caller gets the exception rather than these out values.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dataLogic.GetStateMessage(statusCode);
                            dbHelperBus.CommitTransaction();
                        }
						catch (Exception ex)
						{
                            dbHelperBus.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);    
			return returnValue;
		}
		#endregion

        #region BatchUpdate
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态描述</param>
        /// <returns>影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, productdetailEntity[] entities, out string statusCode, out string statusMessage)
		{
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
              // Updates each entity in one business transaction and returns the sum of the
              // manager's affected counts; three entities that each update one row return 3.
              LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchUpdate");  
            
            int returnValue = 0;
            statusCode = string.Empty;
            
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
                    dbHelper.Open(UserCenterDbConnection);
                    
                
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
                            dbHelperBus.Open(BusinessDbConnection); 
                            dbHelperBus.BeginTransaction();
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);                        
                            foreach (productdetailEntity entity in entities)
                            {
                                // A description is computed per entity before its UpdateEntity
                                // call, then logged with that entity's Id.
                                string updateString = dataLogic.GetUpdateLog(entity);
                                returnValue += dataLogic.UpdateEntity(entity);  
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id："
                                    + entity.Id + "，" +  updateString);                            
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dataLogic.GetStateMessage(statusCode);
                            dbHelperBus.CommitTransaction();
                        }
						catch (Exception ex)
						{
                            dbHelperBus.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
		#endregion

        #region BatchSetDelete
        /// <summary>
        /// 批量置为删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">主键数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
              // Passes the whole id array to the manager's SetDeleted in one call inside a
              // transaction. The operation log records all ids joined with commas before the work
              // starts, so the entry remains even when the change is rolled back.
              LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDelete"
                  + "，批量设置删除标志 ids：" + string.Join(",", ids));             
            
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection); 
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);
                            dbHelperBus.BeginTransaction();                            
                            returnValue = dataLogic.SetDeleted(ids, false);
                            dbHelperBus.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBus.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally   
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);      
            return returnValue;
        }
        #endregion

        #region BatchSetDeleteByCodes
        /// <summary>
        /// 按编号批量置为删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">唯一编号数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDeleteByCodes" + "，Code：" + string.Join(",", codes));  
            
            int returnValue = 0;
            // Null until the code lookup below returns; the array is only read inside the business
            // block.
            string[] ids=null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection);
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);
                            // Codes are resolved to ids through the FieldCode column. The lookup
                            // runs before BeginTransaction, so it is not part of the transaction
                            // that follows.
                            ids = dataLogic.GetProperties(productdetailEntity.FieldCode, codes, productdetailEntity.FieldId);    
                        //批量删除
                            dbHelperBus.BeginTransaction();                           
                            returnValue = dataLogic.SetDeleted(ids, false);
                            dbHelperBus.CommitTransaction();
                            // Logging after CommitTransaction means a failed update or commit
                            // leaves no operation log entry for the batch. The entry lists the
                            // resolved ids, not the codes.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelperBus.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);      
            return returnValue;
        }
        #endregion

        #region Add2
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态描述</param>
        /// <returns>新添加实体的Id</returns>
		public string Add2(BaseUserInfo userInfo, productdetailEntity entity, out string statusCode, out string statusMessage)
		{
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Inserts a detail row and then sets its parent product's Price to the sum of PosPrice
            // over that parent's detail rows with Enabled = 1 and DeletionStateCode = 0. It all
            // runs in one business transaction, so the insert and the price change commit
            // together.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Add");
            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection);
                            // The transaction begins before either manager is created. Both
                            // managers share dbHelperBus, so the product update joins the same
                            // transaction as the detail insert.
                            dbHelperBus.BeginTransaction();
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);
                            // ProductManager handles the parent product through the same business
                            // helper.
                            ProductManager prodataLogic = new ProductManager(dbHelperBus, userInfo);
                            //添加产品详情
                            returnValue = dataLogic.AddEntity(entity);
                            //按Id计算顾客产品总价
                            System.Data.DataTable priceDt = dataLogic.GetDataTableBySql(@"select isnull(sum(PosPrice),0) price from product_detail where ParentID =" + entity.ParentID.ToString() + " and Enabled =1 and DeletionStateCode =0 ");
                            //取顾客产品实体
                            ProductEntity productEntity = prodataLogic.GetEntity(entity.ParentID.ToString());
                            // The sum query runs on the same connection and transaction, so it
                            // sees the just-inserted row. isnull turns an empty set into 0, and
                            // the aggregate returns one row, so Rows[0] exists. Existing PosPrice
                            // values 10 and 15 plus a new enabled row of 5 give a Price of 30.
                            productEntity.Price = System.Convert.ToDecimal(priceDt.Rows[0]["price"].ToString());
                            //更新顾客产品总价
                            prodataLogic.Update(productEntity);

                            // The commit comes before the status and log writes, so the operation
                            // log entry appears only for a committed insert.
                            dbHelperBus.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = dataLogic.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            // Rolling back here undoes both the detail insert and the product
                            // price update, since they share the transaction.
                            dbHelperBus.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region Update2
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态描述</param>
        /// <returns>影响的行数</returns>
        public int Update2(BaseUserInfo userInfo, productdetailEntity entity, out string statusCode, out string statusMessage)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Runs inside a business transaction that is committed right after the change
            // description is built. It then reports OKUpdate and writes the description to the
            // operation log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Update");

            int returnValue = 0;
            statusCode = string.Empty;
            string updateString = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection);
                            dbHelperBus.BeginTransaction();
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);
                            //####################
                            updateString = updateString + ", " + dataLogic.GetUpdateLog(entity);                            
                            // The description is appended after ", " to an empty string, so the
                            // logged text starts with that separator.
                            dbHelperBus.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = dataLogic.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（"
                                + entity.Id.ToString() + "），" + updateString);
                            //####################
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region SetDeleted2
        /// <summary>
        /// 置为删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted2(BaseUserInfo userInfo, string id)
        {
            //调试代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Sets the deleted state on one detail row and recomputes the parent product's Price
            // from the rows that pass the Enabled and DeletionStateCode filter, in one business
            // transaction. Returns the detail change count plus the product update count.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted01" + "，Id（" + id + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The operation log entry is written before the transaction starts, so it
                    // remains even if the work below is rolled back.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBus.Open(BusinessDbConnection);
                            // The transaction starts before the entity is read, so the read, the
                            // deleted-state change and the product update all run on one
                            // transactional connection.
                            dbHelperBus.BeginTransaction();
                            productdetailManager dataLogic = new productdetailManager(dbHelperBus, userInfo);
                            // The entity is loaded before SetDeleted so that its ParentID is known
                            // for the price recalculation that follows.
                            productdetailEntity en = dataLogic.GetEntity(id);
                            returnValue = dataLogic.SetDeleted(id, false);
                            
                            ProductManager prodataLogic = new ProductManager(dbHelperBus, userInfo);
                            //按Id计算顾客产品总价
                            System.Data.DataTable priceDt = dataLogic.GetDataTableBySql(@"select isnull(sum(PosPrice),0) price from product_detail where ParentID =" + en.ParentID.ToString() + " and Enabled =1 and DeletionStateCode =0 ");
                            //取顾客产品实体
                            ProductEntity productEntity = prodataLogic.GetEntity(en.ParentID.ToString());
                            // The sum runs after SetDeleted inside the same transaction, so it
                            // reflects whatever that call changed on the row, and isnull gives 0
                            // when no row passes the filter. If rows of 10 and 15 still pass the
                            // filter, Price becomes 25.
                            productEntity.Price = System.Convert.ToDecimal(priceDt.Rows[0]["price"].ToString());
                            //更新顾客产品总价
                            returnValue += prodataLogic.Update(productEntity);


                            dbHelperBus.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the deleted-state change and the product price update
                            // together before the exception is recorded.
                            dbHelperBus.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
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
            //调试代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the detail change count plus the product update count; one flagged row and
            // one updated product give 1 + 1 = 2.
            return returnValue;
        }
        #endregion
    }
}
