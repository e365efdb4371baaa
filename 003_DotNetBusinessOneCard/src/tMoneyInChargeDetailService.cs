/*
 * Serves the tMoneyInChargeDetail records over WCF, one operation per public method, each one
 * wrapping a tMoneyInChargeDetailManager call (or DbLogic, for paging) in connection handling,
 * timing and logging. Every method opens two helpers: dbHelper on the user-center database, which
 * carries only the operation log and the exception log, and dbHelperBusiness on the business
 * database, where the rows are read and written. The order inside each method is the same:
 * StartDebug, a text log line, open user-center, open business, do the work, close business, close
 * user-center, then EndDebug. Reads write their operation-log entry before the query runs. Most
 * writes log after the change, and where they keep a change text it comes from GetUpdateLog,
 * called before the update. The batch methods and SetProperty04/05 run their business work in one
 * transaction that is rolled back on any exception; the other writes use no transaction.
 */
using System;
using System.Collections.Generic;
using System;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// IncludeExceptionDetailInFaults makes WCF put the exception details in the fault it returns
    /// to the client, so rethrown errors reach callers with their message. Deriving from
    /// MarshalByRefObject lets the instance also be used by reference across remoting boundaries.
    /// Apart from three strings fixed at construction, the class keeps no state between calls: each
    /// method creates its own helpers and manager and closes them before returning.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)] 
	public class tMoneyInChargeDetailService : MarshalByRefObject, ItMoneyInChargeDetailService, ItMoneyInChargeDetailServiceAuto
	{
		 /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "tMoneyInChargeDetail";
        /// <summary>
        /// This initializer runs once, when the instance is constructed, so an instance that
        /// already exists does not see later changes to BaseSystemInfo.UserCenterDbConnection. Only
        /// the operation-log and exception-log writes go through the helper opened with this
        /// string.
        /// </summary>
        readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// This value is also captured at construction. Every read and write of detail rows goes
        /// through a helper opened with this string, inside the user-center helper's scope.
        /// </summary>
        readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

		#region 取数据表
		/// <summary>
		/// 获取数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">字段名</param>
		/// <param name="values">字段值</param>
		/// <returns>数据表</returns>
		 public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		 {
			// The value returned here is the start marker that EndDebug needs at the end. EndDebug
			// sits after the using blocks, so an exception that propagates out of the method skips
			// it.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The log text is built before any connection exists. A null userInfo throws here, and
			// so does a null values array, because string.Join rejects null. For example,
			// fieldName "Code" with values {"A1","A2"} logs "Code in (A1,A2)".
			LogUtil.WriteLog(" User: " + userInfo.RealName+ "，方法：获取数据表01， 返回数据：*，条件：" + fieldName+ " in (" + string.Join( "," , values)+ ")");
			// This is only a placeholder. On success it is replaced by the manager's table, and on
			// failure the method throws, so this empty table is never returned.
			DataTable dataTable = new DataTable(tMoneyInChargeDetailEntity.TableName);
				// The factory picks the helper implementation from UserCenterDbType. The using
				// block disposes it even when an exception is rethrown, after the finally below
				// has already closed it.
				using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
				{
				try
				{
					// The user-center connection is opened first because both the access log entry
					// and every catch handler below write through it. It has to be usable before
					// the business work can fail.
					dbHelper.Open(UserCenterDbConnection);
					// The access entry is written before the query runs, so it is recorded even
					// when the query later fails.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
					 // The business helper is nested inside the user-center try. Its close and
					 // dispose therefore happen before dbHelper is closed, and any exception it
					 // raises still finds dbHelper open for logging.
					 using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
						try
						{
							dbHelperBusiness.Open(BusinessDbConnection);
							// A new manager is built for each call around the business helper and
							// the caller's userInfo. It does not outlive this block.
							tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
							// This returns the rows whose fieldName column equals any entry of
							// values. They are always ordered by FieldSortCode, because this
							// overload accepts no sort from the caller.
							dataTable = manager.GetDataTable(fieldName, values , tMoneyInChargeDetailEntity.FieldSortCode);
							// The name is set again whatever the manager returned, so the client
							// always receives a table called after the entity. A DataTable needs a
							// non-empty TableName to be serialized across the service boundary.
							dataTable.TableName = tMoneyInChargeDetailEntity.TableName;
						}
						catch (Exception ex)
						{
							// Business-side exceptions are recorded through dbHelper, because the
							// exception log lives in the user-center database. They are then
							// rethrown so the caller receives a fault.
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							// This runs on both success and failure, before the using block
							// disposes the helper.
							dbHelperBusiness.Close();
						}
                    }
				}
				catch (Exception ex)
				{
					// This handler receives exceptions from opening or logging on dbHelper, and
					// also those rethrown by the inner business block. Each one goes to
					// LogException and is then rethrown.
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					// The user-center connection is closed last, after every log write of this
					// call is done.
					dbHelper.Close();
				}
			}
			// EndDebug is reached only on the success path, which pairs it with the StartDebug
			// above.
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return dataTable;
		}
        //-----------------------------------------------------------
        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">选择字段名</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Null selectField, whereSql or sort values concatenate as empty text, so the log line
			// never fails on them.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName 
				+ "，方法：获取数据表02，返回DT："+ selectField + "，条件："+ whereSql  + "，排序："+  sort );
			// An empty or null sort falls back to the entity's sort-code column, so the query
			// always has an order. For example, sort "" becomes FieldSortCode, while "Id DESC" is
			// kept unchanged.
			if(string.IsNullOrEmpty(sort))
			{
				sort = tMoneyInChargeDetailEntity.FieldSortCode;
			}
			DataTable dataTable = new DataTable(tMoneyInChargeDetailEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// The access is logged before the query, as in the other read methods.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // whereSql is passed on as condition text exactly as the caller sent
						    // it. selectField and the settled sort go along with it, and the
						    // manager builds the query from them.
						    dataTable = manager.GetDataTable(selectField, whereSql , sort);
						    // This restores the entity table name on whatever table the manager
						    // produced, which keeps serialization working.
						    dataTable.TableName = tMoneyInChargeDetailEntity.TableName;
					    }
					    catch (Exception ex)
					    {
						    // The exception is logged through the user-center helper and rethrown,
						    // which keeps the business connection's finally in charge of closing.
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return dataTable;
		}
        //--------------------------
        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="parameters">参数值</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// ParametersToString is used only to render the pairs as log text. The query itself
			// receives the list unchanged.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName 
				+ "，方法：获取数据表03，返回DT："+ selectField+ "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序："+  sort );
			// This applies the same empty-sort fallback as GetDataTable02, so both filtered
			// overloads order by FieldSortCode unless a caller gives a sort.
			if(string.IsNullOrEmpty(sort))
			{
				sort = tMoneyInChargeDetailEntity.FieldSortCode;
			}
			DataTable dataTable = new DataTable(tMoneyInChargeDetailEntity.TableName);
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// The access entry goes through dbHelper before the business connection is
					// even created.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // The manager's argument order is selectField, parameters, sort, which
						    // differs from this method's own parameter order. Each pair is a
						    // column name and the value it must match.
						    dataTable = manager.GetDataTable(selectField, parameters , sort);
						    dataTable.TableName = tMoneyInChargeDetailEntity.TableName;
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return dataTable;
		}

        /// <summary>
        /// 通过分页获取数据表01
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="recordCount">当前数据表的记录数</param>
        /// <param name="pageIndex">当前页	</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="group">GroupBy字段</param>
        /// <returns>当前页的数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line records pageIndex but not pageSize or group.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                    + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序："
                    + sort + "，页：" + pageIndex);
            // As in the other reads, this empty table is replaced on success or never returned.
            DataTable dataTable = new DataTable(tMoneyInChargeDetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Paging is logged like a normal read, before the query.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // Paging goes through DbLogic rather than the manager, so the table
                            // name and FieldId are passed explicitly. recordCount is filled only
                            // through this out argument, and every normal return passes here.
                            // Unlike GetDataTable02/03, sort is used exactly as given, with no
                            // fallback to FieldSortCode.
                            dataTable = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount
                                , tMoneyInChargeDetailEntity.TableName, tMoneyInChargeDetailEntity.FieldId, sort, pageIndex, pageSize
                                , selectField , whereSql , group );
                            // The table name is set again after DbLogic returns, as in the other
                            // reads.
                            dataTable.TableName = tMoneyInChargeDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    // A failure in DbLogic reaches this handler as well, after the inner handler
                    // has logged and rethrown it.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region GetEntity 取实体

        /// <summary>
        /// 取实体01
        /// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="id">号设置实体</param>
		/// <returns>实体</returns>
		public tMoneyInChargeDetailEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
			// entity starts null and is overwritten by the manager's result. Whatever the manager
			// returns for an id with no row is passed back to the caller as it is.
			tMoneyInChargeDetailEntity entity = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// The access is logged under the label 取实体01 before the lookup runs.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // The whole record is loaded by id in one manager call, through the
						    // business helper.
						    entity = manager.GetEntity(id);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public tMoneyInChargeDetailEntity GetEntityByCode( BaseUserInfo userInfo, string code)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// This log line names the method in English, while the operation-log entry below uses
			// a Chinese label.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
			tMoneyInChargeDetailEntity entity = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // The lookup is by the code column, not the id. The manager decides
						    // what happens when no record has this code.
						    entity = manager.GetEntityByCode(code);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
		#endregion

        #region GetIdByCode 按编号取Id

        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" 
                + code + "，获取 Id");
			// retVal is left unassigned on purpose. The compiler accepts the final return because
			// every path that reaches it passes through the assignment in the inner try, and every
			// catch rethrows.
			string retVal;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // The code is matched against FieldCode and the Id column of the
						    // matching row is read, so the result is the Id as a string.
						    retVal = manager.GetProperty(new KeyValuePair<string, object>(tMoneyInChargeDetailEntity.FieldCode, code), tMoneyInChargeDetailEntity.FieldId);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
		}
        #endregion

        #region GetNameByCode 按编号取名称

        /// <summary>
        /// 按编号取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" 
                + code + "，获取 Name");
			// As in GetIdByCode, retVal is definitely assigned only by the inner try. The catches
			// rethrow, so no path returns it unset.
			string retVal;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // This is the same lookup as GetIdByCode, but it reads the name column
						    // instead of the Id.
						    retVal = manager.GetProperty(new KeyValuePair<string, object>(tMoneyInChargeDetailEntity.FieldCode, code), tMoneyInChargeDetailEntity.FieldName);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
		}
        #endregion

        #region GetNameById 按Id取名称

        /// <summary>
        /// 根据id，获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id 
                + "，获取 Name");
			// retVal gets its value only from the manager call inside the business block.
			string retVal;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // Here the condition is on the Id column and the name column is read.
						    // Together with GetNameByCode, this gives name lookup by either key.
						    retVal = manager.GetProperty(new KeyValuePair<string, object>(tMoneyInChargeDetailEntity.FieldId, Id), tMoneyInChargeDetailEntity.FieldName);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
		}
        #endregion

        #region 取属性 GetProperty

        /// <summary>
        /// 根据 ID 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">号设置实体</param>
        /// <param name="targetField">字段名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id 
                + " ，获取数据列：" + targetField);
			// retVal is assigned only in the inner try, like the other single-value reads.
			string retVal;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // The id is wrapped as a condition on FieldId. targetField is handed
						    // on as any column name, so one method serves reads of every column.
						    retVal = manager.GetProperty(new KeyValuePair<string,object> (tMoneyInChargeDetailEntity.FieldId , id), targetField);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
		}

        /// <summary>
        /// 根据条件，获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">字段名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo ,KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// parameter.Value.ToString() runs before any connection is opened, so a null Value
			// throws here, and nothing is logged to the database.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" 
                + parameter.Key + "=" + parameter.Value.ToString()+ "，获取数据列：" + targetField);
			// This empty-string start is always replaced by the manager's result or abandoned when
			// an exception is thrown.
			string retVal = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // The single condition pair and the target column go to the manager
						    // unchanged.
						    retVal = manager.GetProperty(parameter, targetField);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
		}
        /// <summary>
        /// 根据多个条件，取属性。
        /// 条件之间是并列关系。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">字段名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The whole condition list is rendered only into the text log. The operation-log entry
			// below carries no parameters.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" 
                + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			string retVal;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // The list of condition pairs is passed through as it stands. The
						    // manager combines them into one lookup and returns one value.
						    retVal = manager.GetProperty(parameters , targetField);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
		}
        #endregion

        #region SetProperty 按id设置某列值

		/// <summary>
		/// 根据id，设置列
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">Id</param>
		/// <param name="parameters">ColumnName=Value列表</param>
		/// <returns>影响记录数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id +")："
				+ ConvertUtil.ParametersToString(parameters));
			// The result stays 0 unless the update runs.
			int retVal = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					 // Write methods like this one make no operation-log entry up front. The entry
					 // is written after the update, so it can carry the change text.
					 using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // 生成更新日志
						    string updateLog = manager.GetUpdateLog(id, parameters);
							// GetUpdateLog is called on the line above, before this update.
							// Whatever it reads from the stored row, it reads before the new
							// values are written. The update itself returns the number of affected
							// rows.
							retVal = manager.SetProperty(id, parameters);
							// The entry is written only if the update succeeded. If SetProperty
							// throws, only the exception log records the attempt.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod()
							    , "更新 (Id:" + id + ")：" + updateLog);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
		}

        /// <summary>
        /// 根据条件，设置列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">ColumnName=Value列表</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" 
			    + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			// The count stays 0 if the update never runs.
			int retVal = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					 using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // The condition is first turned into a single Id through GetProperty.
						    // Only that one row is updated below, even if several rows match
						    // whereParameter.
						    string id = manager.GetProperty(whereParameter , tMoneyInChargeDetailEntity.FieldId);
						    // 生成更新日志
						    string updateLog = manager.GetUpdateLog(id, parameters);
						    // 设置属性
						    retVal = manager.SetProperty(id , parameters);
						    // The log entry names the resolved Id, not the original condition, and
						    // holds the change text taken before the update.
						    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
		}

        /// <summary>
        /// 根据多个条件，设置列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">ColumnName=Value列表</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" 
			    + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			// The count here is a running sum over all rows that match.
			int retVal = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					 using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // 检查数据是否存在
						    string[] ids = manager.GetProperties(whereParameters , tMoneyInChargeDetailEntity.FieldId);
						    // GetProperties returns the Id of every row that meets all the
						    // conditions. Each row is then updated and logged on its own. retVal
						    // adds up the counts: three matching rows that each update one record
						    // give 3, and no match gives 0 with no log entry. This method opens no
						    // transaction, so rows updated before a failing one keep their new
						    // values.
						    foreach (string id in ids)
						    {
								// 生成更新日志
								string updateLog = manager.GetUpdateLog(id, parameters);
								// 设置属性
								retVal += manager.SetProperty(id , parameters);
								// Each row gets its own operation-log entry, holding its Id and
								// its change text.
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
						    }
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
		}
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名，必须为对象</param>
        /// <param name="values">字段值，必须为对象</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty( BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// A null values array makes string.Join throw here, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（"
			+ name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
			int retVal = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					 using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    // The transaction starts before the lookup. The Id search and all the
						    // updates therefore run on the same business connection inside one
						    // transaction, committed only after the loop.
						    dbHelperBusiness.BeginTransaction();
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // 检查数据是否存在
						    string[] ids = manager.GetProperties(name, values , tMoneyInChargeDetailEntity.FieldId);
						    // ids holds the Id of every row whose column name has any of the
						    // values. Each one receives the same single column/value pair, and
						    // retVal sums the affected counts.
						    foreach (string id in ids)
						    {
								// 生成更新日志
								string updateLog = manager.GetUpdateLog(id, parameter);
								// 设置属性
								retVal += manager.SetProperty(id , parameter);
								// Log entries are written through dbHelper, not through the helper
								// that holds the transaction, so they are not part of what
								// RollbackTransaction undoes.
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
						    }
						    // The commit comes only after every Id has been updated and logged, so
						    // a failure on any row leaves none of the updates committed.
						    dbHelperBusiness.CommitTransaction();
					    }
					    catch (Exception ex)
					    {
						    // The business work is rolled back first, then the exception is logged
						    // on the user-center side and rethrown.
						    dbHelperBusiness.RollbackTransaction();
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
		}
        /// <summary>
        /// 按字段设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名</param>
        /// <param name="values">字段值</param>
        /// <param name="parameters">字段=值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values
			, List<KeyValuePair<string, object>> parameters)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// As in SetProperty04, a null values array throws in string.Join before any connection
			// exists.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（"
			+ name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			int retVal = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					 using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    // The transaction covers both the optional Id lookup and every update
						    // below.
						    dbHelperBusiness.BeginTransaction();
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // 检查数据是否存在
						    string[] ids = null;
						    // The comparison ignores case, so "Id", "ID" and "id" all skip the
						    // lookup and use values directly as ids. A null name throws here
						    // inside the transaction, which the catch then rolls back.
						    if (name.ToLower() != "id")
						    {
						        // For any other column, the values are turned into ids by finding
						        // every row whose column name matches one of them.
						        ids = manager.GetProperties(name , values
						            , tMoneyInChargeDetailEntity.FieldId);
						    }
						    else
						    {
						        // Each value is converted to text and null stays null. For
						        // example, values {42, "A7", null} become ids {"42", "A7", null}.
						        // These ids go straight to the update, without any check that the
						        // rows exist.
						        ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
						    }
						    // Every Id gets the full list of column/value pairs. Its change text
						    // is taken before its update, and retVal sums the affected counts.
						    foreach (string id in ids)
						    {
								// 生成更新日志
								string updateLog = manager.GetUpdateLog(id, parameters);
								// 设置属性
								retVal += manager.SetProperty(id , parameters);
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
						    }
						    // The commit happens only after all ids are processed, so the batch is
						    // applied as a whole or rolled back as a whole.
						    dbHelperBusiness.CommitTransaction();
					    }
					    catch (Exception ex)
					    {
						    dbHelperBusiness.RollbackTransaction();
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
		}

        /// <summary>
        /// 批量设置数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">id数组</param>
        /// <param name="updateField">属性名称</param>
        /// <param name="updateValues">属性值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// Both arrays are joined for the text log, so a null ids or updateValues array throws
			// here, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（" +
                " ids " + " in (" + string.Join("," , ids)+ "），对应更新（列" + updateField+ "的值 " + string.Join(",", updateValues)
                + "）");
            int retVal = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// This entry marks only the start of the batch. One further entry per Id is
					// written inside the loop.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // 比较键值数组
						    if (ids.Length != updateValues.Length)
						    {
							    // ids[i] is paired with updateValues[i], so the two arrays must
							    // have the same length. For example, 3 ids with 2 values are
							    // rejected here, before the transaction begins and before any row
							    // is touched.
							    Exception ex = new Exception("源键值数组与更新键值数组数量不符");
							    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							    throw ex;
						    }
						    // The transaction starts only after the length check has passed.
						    dbHelperBusiness.BeginTransaction();
						    // This counter keeps the position in updateValues in step with the
						    // foreach over ids.
						    int i = 0;
						    // 循环更新数据
						    foreach (string id in ids)
						    {
								// 生成更新日志
								string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
								// 设置属性
								retVal += manager.SetProperty(id , new KeyValuePair<string, object>(updateField, updateValues[i]));
								// Each entry holds one Id and the change text that was computed
								// before that Id's update.
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(),
								    "更新(id:" + id + ")：" + updateLog);
								// The index moves on only after the row has been updated and
								// logged, so the next Id takes the next value.
								i++;
						    }
							// The commit comes after the loop, so either all pairs are written or
							// the catch rolls them all back.
							dbHelperBusiness.CommitTransaction();
					    }
					    catch (Exception ex)
					    {
						    dbHelperBusiness.RollbackTransaction();
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
						    throw ex;;
					    }
					    finally
					    {
						    dbHelperBusiness.Close();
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
			return retVal;
        }

        /// <summary>
        /// 按编号批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">新属性值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
	    LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（" +
                " code " + " in (" + string.Join("," , codes)+ "），对应更新（列" + updateField+ "的值 " + string.Join(",", updateValues)
                + "）");
            // The count sums the affected rows over all codes.
            int retVal = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // The transaction is opened after the manager is created, but before
						    // any update.
						    dbHelperBusiness.BeginTransaction();
						    // codes[i] is paired with updateValues[i], and this method does not
						    // compare the lengths. A shorter updateValues throws an index error
						    // partway through, and the catch then rolls back the whole batch.
						    // Extra values are simply never read. For example, codes {"A","B"}
						    // with values {"1"} fail on "B". Each update matches rows by code
						    // directly, with no Id lookup and no change text.
						    int i = 0;
						    // 循环更新数据
						    foreach (string code in codes)
						    {
							    // 设置属性
							    retVal += manager.SetProperty(new KeyValuePair<string, object>(tMoneyInChargeDetailEntity.FieldCode, code),
							        new KeyValuePair<string, object>(updateField, updateValues[i]));
							    // The entry records the code, the column and the new value rather
							    // than a change text, since none is built here.
							    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod()
								    ,"更新：Code(" + code + ")，字段（" + updateField + "）："+ updateValues[i]);
							    i++;
						    }
							// The commit happens only after every code has been processed.
							dbHelperBusiness.CommitTransaction();
					    }
					    catch (Exception ex)
					    {
						    dbHelperBusiness.RollbackTransaction();
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
        }
        #endregion

        #region GetProperties 取多个数据列值
        
		/// <summary>
		/// 根据ID数组获取属于数据
		/// </summary>
        /// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">字段名</param>
		/// <param name="values">字段属性</param>
		/// <param name="targetField">属性名称</param>
		/// <returns>列值数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// A null values array throws in string.Join, before the connections are opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join( "," , values) 
                + ")，获取列数组：" + targetField);
			string[] retVal;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // This returns the targetField value of each row whose fieldName
						    // column equals any entry of values.
						    retVal = manager.GetProperties(fieldName, values , targetField);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod() , debugStartTime);
			return retVal;
		}

        /// <summary>
        /// 根据条件获取数据列值数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数列表</param>
        /// <param name="targetField">属性名</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// The condition list is rendered only for the text log, not for the operation-log
			// entry.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) 
                + "，获取列值数组：" + targetField);
			string[] retVal;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // The conditions go to the manager as a list, and one value per
						    // matching row comes back.
						    retVal = manager.GetProperties(whereParameters, targetField);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
		}
        #endregion

        #region Entity 修改

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <returns>Id</returns>
        public string Add( BaseUserInfo userInfo, tMoneyInChargeDetailEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
			// The empty start is replaced by the new Id when the insert succeeds.
			string retVal = string.Empty;
			// statusCode is cleared up front, but statusMessage is assigned only inside the
			// business block. The compiler accepts this because every catch rethrows, so no normal
			// return leaves it unset.
			statusCode = string.Empty ;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					 using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
							// AddEntity returns the new record's Id as a string, and that is the
							// value this method returns.
							retVal = manager.AddEntity(entity);
							// The status code is the name of the enum member, turned into text.
							// The manager maps it to a message on the next line.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode ) ;
							// The entry is written after the insert, so it can include the new Id.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod() , "新增，Id（" + retVal + ")");
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
		}

        /// <summary>
        /// 依据实体更新条件
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <returns>影响记录数</returns>
        public int Update( BaseUserInfo userInfo, tMoneyInChargeDetailEntity entity, out string statusCode, out string statusMessage)
		{
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
			int retVal = 0;
			statusCode = string.Empty ;
			// Declaring updateLog outside the business block leaves it empty if GetUpdateLog
			// fails.
			string updateLog = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					 using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // 生成更新日志
							updateLog = manager.GetUpdateLog(entity);
							// UpdateEntity returns the number of affected rows, which becomes this
							// method's result.
							retVal = manager.UpdateEntity(entity);
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode ) ;
							// The entry combines the entity's Id with the change text. It is
							// written only after the update succeeds.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
		}
        #endregion

        #region 删除 SetDeleted

        /// <summary>
        /// 按Id置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
			int retVal = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// Unlike the property setters, this method logs before the change, so an entry
					// exists even when the delete fails.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
							// The Id and the flag false go to the manager in one call. The number
							// of affected rows is returned.
							retVal = manager.SetDeleted(id, false);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
		}

        /// <summary>
        /// 置删除状态02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// A null parameter.Value throws in this ToString call, before any connection is
			// opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			int retVal = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// The condition is logged before the delete, and is rendered again in the same
					// way as in the text log.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // The single condition is wrapped in a one-element array, so it
						    // reaches the manager through the array overload of SetDeleted, with
						    // no flag argument.
						    retVal = manager.SetDeleted(new KeyValuePair<string, object>[]{ parameter});
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
        }
        /// <summary>
        /// 置删除状态03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
			int retVal = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// The full parameter list is logged before any row is changed.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // Unlike SetDeleted02, this overload passes the condition list
						    // together with the flag false.
						    retVal = manager.SetDeleted(parameters , false);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
        }
        #region 按编号删除
        /// <summary>
        /// 按编号设置删除标志。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>自影响记录数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
			int retVal = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // The code becomes a single condition on FieldCode, passed through the
						    // same array overload that SetDeleted02 uses.
						    retVal = manager.SetDeleted(new KeyValuePair<string, object>[]{ new KeyValuePair<string, object>(tMoneyInChargeDetailEntity.FieldCode, code) });
						    // This entry is written after the change, unlike the other SetDeleted
						    // methods, and records only the code.
						    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
					    }
					    catch (Exception ex)
					    {
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
        }
        #endregion
        #endregion

        #region 批量新增、修改、删除

        /// <summary>
        /// 批量插入数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">待写入实体</param>
		/// <param name="statusCode">操作状态</param>
		/// <param name="statusMessage">状态信息</param>
        /// <returns>新增Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, tMoneyInChargeDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
			// retVal stays empty if the entities array is empty.
			string retVal = string.Empty;
			statusCode = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{

					dbHelper.Open(UserCenterDbConnection);
					 using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    // The transaction begins before the manager is created, so every
						    // insert in the loop belongs to it.
						    dbHelperBusiness.BeginTransaction();
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // retVal is overwritten on each pass, so the Id returned belongs to
						    // the last entity inserted. For example, three entities return the
						    // third one's Id. An empty array returns "" with status OKAdd and
						    // commits an empty transaction.
						    foreach(tMoneyInChargeDetailEntity entity in entities)
						    {
							    retVal = manager.AddEntity(entity);
								// Each insert gets its own entry with its new Id, written through
								// the user-center helper outside the business transaction.
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod() , "Id（" + retVal + "）");
						    }
							// The status is set only after every insert has succeeded.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode ) ;
						    // If the commit itself throws, the catch still rolls back and
						    // rethrows, and the caller receives the fault instead of the Id.
						    dbHelperBusiness.CommitTransaction();
					    }
					    catch (Exception ex)
					    {
						    dbHelperBusiness.RollbackTransaction();
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">待修改实体</param>
		/// <param name="statusCode">操作状态</param>
		/// <param name="statusMessage">状态信息</param>
        /// <returns>影响记录数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tMoneyInChargeDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
			int retVal = 0;
			statusCode = string.Empty;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					 using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    dbHelperBusiness.BeginTransaction();
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // For each entity the change text is taken before its UpdateEntity
						    // call, and retVal adds up the affected counts. For example, four
						    // entities that each update one row return 4.
						    foreach (tMoneyInChargeDetailEntity entity in entities)
						    {
							    // 生成更新日志
								string updateLog = manager.GetUpdateLog(entity);
							    retVal += manager.UpdateEntity(entity);
								// Each entity's entry combines its Id with its own change text.
								BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod() , "Id：" + entity.Id +"，" + updateLog);
						    }
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode ) ;
						    // The commit happens after the status is set, so any failure up to
						    // this point undoes every update in the batch.
						    dbHelperBusiness.CommitTransaction();
					    }
					    catch (Exception ex)
					    {
						    dbHelperBusiness.RollbackTransaction();
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;
		}
            
		/// <summary>
		/// 根据id数组，删除记录
		/// </summary>
        /// <param name="userInfo">用户信息</param>
		/// <param name="ids">id数组</param>
        /// <returns>影响记录数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// A null ids array throws in string.Join, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join( ",", ids));
			int retVal = 0; 
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// All ids are logged in one entry, before the delete runs.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
						    tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
						    // The transaction wraps a single manager call that handles the whole
						    // ids array.
						    dbHelperBusiness.BeginTransaction();
						    // The array and the flag false go to the manager together, and the
						    // count of affected rows comes back.
						    retVal = manager.SetDeleted(ids, false);
						    dbHelperBusiness.CommitTransaction();
					    }
					    catch (Exception ex)
					    {
						    dbHelperBusiness.RollbackTransaction();
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;		
		}

		/// <summary>
		/// 按Code批量删除数据
		/// </summary>
        /// <param name="userInfo">用户信息</param>
		/// <param name="codes">编号</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join("," , codes));
			int retVal = 0; 
			// The array is declared before the using blocks and is filled once the codes are
			// resolved.
			string[] ids = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
					    try
					    {
						    dbHelperBusiness.Open(BusinessDbConnection);
							tMoneyInChargeDetailManager manager = new tMoneyInChargeDetailManager(dbHelperBusiness , userInfo);
							// The codes are turned into ids before the transaction starts, so this
							// lookup is not part of it.
							ids = manager.GetProperties(tMoneyInChargeDetailEntity.FieldCode, codes  , tMoneyInChargeDetailEntity.FieldId);
						    dbHelperBusiness.BeginTransaction();
						    // The delete works on the resolved ids, not on the codes, using the
						    // same array call as BatchSetDelete.
						    retVal = manager.SetDeleted(ids  , false);
						    dbHelperBusiness.CommitTransaction();
							// This entry is written only after the commit, and lists the resolved
							// ids rather than the codes the caller sent.
							BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
					    }
					    catch (Exception ex)
					    {
						    // This rollback covers the delete. The Id lookup before it ran outside
						    // the transaction.
						    dbHelperBusiness.RollbackTransaction();
						    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					dbHelper.Close();
				}
			}
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
			return retVal;		
		}
  		
		#endregion
		
		
	}
}
