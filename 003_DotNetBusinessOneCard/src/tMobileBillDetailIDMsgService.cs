/*
 * Exposes tMobileBillDetailIDMsg records as a WCF service, with methods that read, page, update,
 * soft-delete or insert them through a tMobileBillDetailIDMsgManager (paging goes through DbLogic
 * instead). Every method has the same shape. It starts a debug timer and writes a text log line.
 * It then opens a user-center database helper, which is used only for operation and exception
 * logging, and inside it a separate business database helper that does the real work; both are
 * closed in finally blocks. Failures are recorded through BaseExceptionManager on the user-center
 * helper and rethrown. The batch writes and the name/values SetProperty overloads run inside a
 * transaction begun on the business helper, while the other writes run without one.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using System.Reflection;

using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tMobileBillDetailIDMsgBll
    /// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tMobileBillDetailIDMsgService : System.MarshalByRefObject, ItMobileBillDetailIDMsgService, ItMobileBillDetailIDMsgServiceAuto
    {
        /// <summary>
        /// Service label passed to every BaseLogManager entry and embedded in each LogUtil line; it
        /// is never reassigned, so all log rows from this class carry the same label.
        /// </summary>
        private string serviceName = "tMobileBillDetailIDMsg";
        /// <summary>
        /// Read from BaseSystemInfo when the instance is built, since field initializers run at
        /// construction; every method opens its logging helper with it, so a later change to
        /// BaseSystemInfo is not seen by an existing instance.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Business-database connection string, also captured at construction; every manager and
        /// DbLogic call runs on a helper opened with it, apart from the user-center connection used
        /// for logs.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region tMobileBillDetailIDMsgService()
        /// <summary>
        /// Nothing to set up here: the only state comes from the field initializers above, which
        /// run before this body.
        /// </summary>
        public tMobileBillDetailIDMsgService()
        {
        }
        #endregion

		#region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values) 获取数据表
		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">字段名</param>
		/// <param name="values">值列表</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// StartDebug returns a start marker that is handed back to EndDebug at the end;
			// GetCurrentMethod tags both calls with this overload's MethodInfo.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// userInfo and values must not be null, because RealName and string.Join are evaluated
			// here, before any try block; for values {"a","b"} the logged condition reads
			// "fieldName in (a,b)".
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // Empty table named after the entity table. A successful call replaces it with the
            // manager's table, and on failure the method throws, so callers never receive this
            // instance.
            DataTable dtReturn = new DataTable(tMobileBillDetailIDMsgEntity.TableName);

            // The first helper targets the user-center database and is only used for the access
            // log and the exception log; the using block disposes it after the finally below has
            // closed it.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be opened before BaseLogManager.Add, which writes through this helper.
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    // The access entry is written before the business query, so a call is recorded
                    // even when the query later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    // A second helper, of the business database type, does the actual query; it is
                    // nested inside the first so the user-center connection stays open for
                    // exception logging while business work runs.
                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            // A new manager is built on each call on the business helper with the
                            // caller's userInfo; nothing is kept between calls.
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // Rows whose fieldName equals any element of values, ordered by the
                            // entity's sort-code field; this overload takes no sort argument, so
                            // the order is fixed.
                            dtReturn = manager.GetDataTable(fieldName, values, tMobileBillDetailIDMsgEntity.FieldSortCode);
                            // Renames whatever table the manager returned so every result carries
                            // the entity table name; a DataTable needs a TableName to be
                            // serialized as a WCF result.
                            dtReturn.TableName = tMobileBillDetailIDMsgEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Business errors are written to the exception log through the
                            // user-center helper, not the business one, and are then passed on to
                            // the caller.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on success and
                            // on failure.
                            helperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening or logging on the user-center connection,
                    // records them through that same helper and rethrows.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed whether or not an exception was thrown.
                    dbHelper.Close();
                }
            }
			// EndDebug gets the marker from StartDebug; this line runs only when no exception
			// escaped the blocks above.
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return dtReturn;
		}
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 获取数据表
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			// Debug timing for the free-form SQL overload, paired with EndDebug below.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// Logs the select list, where clause and sort exactly as passed; a null argument
			// appears as empty text because string concatenation treats null as empty, and the
			// sort logged is the value before the fallback below.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the sort-code field, so this overload never
            // queries without an order; "Id DESC" would pass through unchanged, while "" becomes
            // tMobileBillDetailIDMsgEntity.FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tMobileBillDetailIDMsgEntity.FieldSortCode;
            }

            // Placeholder only; it is replaced by the manager's result or the method throws.
            DataTable dtReturn = new DataTable(tMobileBillDetailIDMsgEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    // Access entry written before the query, with the label ending in 02
                    // identifying this overload in the operation log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened only after the access entry is written, so a failure to reach
                            // the business database is still preceded by a log row.
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // selectField and whereSql reach the manager as given, nulls included;
                            // only sort has been adjusted.
                            dtReturn = manager.GetDataTable(selectField, whereSql, sort);
                            // Same renaming as the first overload, so all three GetDataTable forms
                            // return tables with the same name.
                            dtReturn.TableName = tMobileBillDetailIDMsgEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return dtReturn;
		}
        #endregion

		#region public DataTable GetDataTable(BaseUserInfo userInfo, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> parameters, string selectField = null, string sort = null) 获取数据表
		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">参数列表</param>
		/// <param name="selectField">返回列</param>
		/// <param name="sort">排序</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			// Debug timing for the key/value condition overload.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// ParametersToString renders the condition pairs for the text log; it runs before any
			// connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+serviceName+"，方法：获取数据表03，返回DT：" + selectField + "，条件：" +ConvertUtil.ParametersToString(parameters)  + "，排序：" + sort);

            // Same fallback as the where-clause overload: null or empty sort becomes the sort-code
            // field.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tMobileBillDetailIDMsgEntity.FieldSortCode;
            }

            DataTable dtReturn = new DataTable(tMobileBillDetailIDMsgEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    // The label ending in 03 separates this overload's access entries from the
                    // other two.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);

                            // The manager takes selectField before parameters, the reverse of this
                            // method's own parameter order; the conditions arrive as key/value
                            // pairs instead of SQL text.
                            dtReturn = manager.GetDataTable(selectField, parameters, sort);
                            // Result table renamed to the entity table name as in the other
                            // overloads.
                            dtReturn.TableName = tMobileBillDetailIDMsgEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return dtReturn;
		}
		#endregion

		#region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null) 获取分页数据表
		/// <summary>
		/// 获取分页数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="recordCount">记录数</param>
		/// <param name="sort">排序</param>
		/// <param name="pageIndex">页号</param>
		/// <param name="pageSize">页的大小(如果小于0则返回所有)</param>
		/// <param name="selectField">返回列</param>
		/// <param name="whereSql">条件</param>
		/// <param name="group">组合语句</param>
		/// <returns>分页数据表</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, 
		                                    int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			// Debug timing for the paged query.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// The text log records pageIndex, but not pageSize or group.
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
			
            // Placeholder replaced by DbLogic's result or abandoned when an exception is thrown.
            DataTable dtReturn = new DataTable(tMobileBillDetailIDMsgEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    // Access entry written before the page is fetched.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            // Paging goes through DbLogic instead of the manager, keyed on the
                            // entity's id field. DbLogic fills recordCount, which covers the out
                            // parameter on every normal return. Unlike GetDataTable, sort gets no
                            // fallback here, so a null or empty sort reaches DbLogic as given.
                            dtReturn =  DbLogic.GetDataTableByPage(helperBusiness, out recordCount, 
                            	tMobileBillDetailIDMsgEntity.TableName, tMobileBillDetailIDMsgEntity.FieldId, 
                            	sort, pageIndex, pageSize, 
                            	selectField, whereSql, group);
                            // Renamed like the other data tables so clients see the entity table
                            // name.
                            dtReturn.TableName = tMobileBillDetailIDMsgEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return dtReturn;
		}
		#endregion

		#region public tMobileBillDetailIDMsgEntity GetEntity(BaseUserInfo userInfo, string id) 按Id取实体
		/// <summary>
		/// 按Id取实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">主键</param>
		/// <returns>实体</returns>
        public tMobileBillDetailIDMsgEntity GetEntity(BaseUserInfo userInfo, string id)
        {
			// Debug timing for the lookup by primary key.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：取实体01，获取实体 Id："+ id);
            // Remains null only if the manager returns null; if the manager throws, the method
            // throws and this value is never returned.
            tMobileBillDetailIDMsgEntity entity = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    // Access entry written before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // Lookup by primary key on the business database; the manager's result
                            // is returned without further checks.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
		#endregion

		#region public tMobileBillDetailIDMsgEntity GetEntityByCode(BaseUserInfo userInfo, string code) 按Code取实体
		/// <summary>
		/// 按Code取实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>实体</returns>
		public tMobileBillDetailIDMsgEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			// Debug timing for the lookup by code.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetEntityByCode，获取实体 Code：" + code);
			// Holds the manager's result; the method either returns it or throws.
			tMobileBillDetailIDMsgEntity entity = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    // Access entry written before the lookup by code.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // Same as GetEntity, but the row is matched on the code column instead
                            // of the id.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return entity;
		}
		#endregion

		#region public string GetIdByCode(BaseUserInfo userInfo, string code) 按Code取Id
		/// <summary>
		/// 按Code取Id
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>Id</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			// Debug timing for the code-to-id lookup.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
			// Holds the single value read below; the method returns it unchanged.
			string returnValue = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // Reads one column, the id, from a row whose code column equals code;
                            // for code "A01" the result is the id stored with code A01.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tMobileBillDetailIDMsgEntity.FieldCode, code), tMobileBillDetailIDMsgEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
		}
		#endregion

		#region public string GetNameByCode(BaseUserInfo userInfo, string code) 按Code取Name
		/// <summary>
		/// 按Code取Name
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>名称</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			// Debug timing for the code-to-name lookup.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string returnValue = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // Same single-column lookup as GetIdByCode, with the name field as the
                            // target column instead of the id.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tMobileBillDetailIDMsgEntity.FieldCode, code), tMobileBillDetailIDMsgEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
		}
		#endregion

		#region public string GetNameById(BaseUserInfo userInfo, string Id) 按Id取Name
		/// <summary>
		/// 按Id取Name
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="Id">主键</param>
		/// <returns>名称</returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			// Debug timing for the id-to-name lookup.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetNameById，根据 Id："+ Id + "，获取 Name");
            string returnValue = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // The condition column is the id field and the target is the name
                            // field, making this the id-keyed counterpart of GetNameByCode.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tMobileBillDetailIDMsgEntity.FieldId, Id), tMobileBillDetailIDMsgEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
		}
		#endregion

		#region public string GetProperty(BaseUserInfo userInfo, string id, string targetField) 获取属性值
		/// <summary>
		/// 获取属性值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">主键</param>
		/// <param name="targetField">返回列</param>
		/// <returns>属性值</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			// Debug timing for the id-keyed generic property read.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetProperty01，根据 Id ："+ id + " ，获取数据列："+ targetField);
			string returnValue = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // General form of the id-keyed reads: the condition is fixed to the id
                            // column and any targetField may be returned; GetNameById is this call
                            // with targetField set to the name field.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tMobileBillDetailIDMsgEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">返回列</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Debug timing for the single-pair property read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() runs before any try block or connection, so a pair whose
            // Value is null throws here and nothing is written to the database logs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnValue = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // The caller picks both the condition column, through the pair's key,
                            // and the column to return.
                            returnValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">返回列</param>
        /// <returns>属性值</returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			// Debug timing for the multi-pair property read.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// Condition pairs are rendered for the text log before any connection opens.
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetProperty03，根据条件："+ DotNet.Utilities.ConvertUtil.ParametersToString( parameters) + "，获取数据列："+ targetField);
			string returnValue = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // Every pair in parameters is part of the condition; the manager
                            // returns the targetField value as a string.
                            returnValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters) 设置属性
		/// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">主键</param>
		/// <param name="parameters">参数列表</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			// Debug timing for the id-keyed update.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// The text log records the id and the pairs being written before any database work.
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetProperty01，根据id设置列值(Id:" + id + ")："+ DotNet.Utilities.ConvertUtil.ParametersToString( parameters));
            
            // Affected-row count returned to the caller; if the update throws, the method throws
            // instead of returning it.
            int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the reads, nothing is logged when the connection opens; the operation
                    // entry is added only after the update, so a failed update leaves only an
                    // exception entry.
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);

                            // The change description is taken before SetProperty runs, so any
                            // stored values it consults are still the values before this change.
                            string logText = manager.GetUpdateLog(id, parameters);

                            // Runs on the business helper without a transaction; the manager's
                            // count becomes the result.
                            returnValue = manager.SetProperty(id, parameters);
                            
                            // Operation entry records the id and the change text on the
                            // user-center connection after the update succeeded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id+ ")："+logText);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 设置属性
		/// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">参数</param>
		/// <param name="parameters">参数列表</param>
		/// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
			// Debug timing for the update matched by one condition pair.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both the condition pair and the update pairs are rendered into the text log before
            // any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;
            
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // Resolves the condition to one id by reading the id column of a
                            // matching row; the update below then targets that id alone, even when
                            // the condition would match more rows.
                            string id = manager.GetProperty(whereParameter, tMobileBillDetailIDMsgEntity.FieldId);
                            // Change text for that id, taken before the update is applied.
                            string logText = manager.GetUpdateLog(id, parameters);

                            // Update applied by id, without a transaction; the manager's count is
                            // returned.
                            returnValue = manager.SetProperty(id, parameters);
                            
                            // Operation entry written after the update with the resolved id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + logText);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 设置属性
		/// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">参数列表</param>
        /// <param name="parameters">参数列表</param>
		/// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
			// Debug timing for the update matched by a list of condition pairs.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // All ids matching the whereParameters are collected first, then
                            // updated one at a time.
                            string[] ids = manager.GetProperties(whereParameters, tMobileBillDetailIDMsgEntity.FieldId);
                            // Each id is updated and logged on its own, with no transaction around
                            // the loop, and the counts are summed; three ids that each update one
                            // row give 3.
                            foreach (string id in ids)
                            {
                                // Change text taken per id before that id is updated.
                                string logText = manager.GetUpdateLog(id, parameters);

                                // Counts accumulate across ids, so the result is the total number
                                // of rows affected.
                                returnValue += manager.SetProperty(id, parameters);

                                // One operation entry per id, written after that id's update.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter) 设置属性
		/// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">条件列</param>
		/// <param name="values">条件列值列表</param>
		/// <param name="parameter">参数列表</param>
		/// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			// Debug timing for the name/values update with a single pair.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // values must not be null, because string.Join reads it here; null elements print as
            // empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name+":"+string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

			int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            // The transaction begins on the business helper before the id lookup,
                            // so the lookup and every update run inside it.
                            helperBusiness.BeginTransaction();
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // ids are the rows whose name column equals any element of values.
                            string[] ids = manager.GetProperties(name, values, tMobileBillDetailIDMsgEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Single-pair form of the change text, taken before that id is
                                // updated.
                                string logText = manager.GetUpdateLog(id, parameter);
                                
                                // Counts are summed over all ids inside the open transaction.
                                returnValue += manager.SetProperty(id, parameter);

                                // Log entries go to the user-center helper, on which no
                                // transaction is begun.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }

                            // Committed only after every id has been updated and logged.
                            helperBusiness.CommitTransaction();
                        }
						catch (Exception ex)
						{
                            // Any exception in the try rolls back the business changes before it
                            // is logged and rethrown.
                            helperBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters) 设置属性
		/// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">条件列</param>
		/// <param name="values">条件列值列表</param>
		/// <param name="parameters">参数列表</param>
		/// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
			// Debug timing for the name/values update with a list of pairs.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// values must not be null, as string.Join reads it before any connection is opened.
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetProperty05，条件：（" + name+":"+string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) +"）" );

			int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                   
                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            // Transaction on the business helper covers the id resolution and all
                            // updates.
                            helperBusiness.BeginTransaction();
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // Filled by one of the two branches below.
                            string[] ids = null;
                            // When name is the id column itself, compared case-insensitively so
                            // "Id" or "ID" match, values are used directly as ids and the lookup
                            // is skipped. For example, name "ID" with values {5, 7} gives ids
                            // {"5","7"}, and a null element stays a null id. A null name throws
                            // here, inside the try, so the transaction is rolled back.
                            if (name.ToLower()=="id")
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            else
                                ids = manager.GetProperties(name, values, tMobileBillDetailIDMsgEntity.FieldId);
                            // Each resolved id gets every pair in parameters, followed by its own
                            // log entry.
                            foreach (string id in ids)
                            {
                                // Change text taken before the update for that id.
                                string logText = manager.GetUpdateLog(id, parameters);
                                // Counts are summed across ids into the method result.
                                returnValue += manager.SetProperty(id, parameters);

                                // One operation entry per id, on the user-center connection.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }

                            // Commit after the whole loop has run without an exception.
                            helperBusiness.CommitTransaction();
                        }
						catch (Exception ex)
						{
                            // Rollback undoes the business updates made in this call before the
                            // exception is logged and rethrown.
                            helperBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 按Id批量设置属性
		/// <summary>
		/// 按Id批量设置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">主键列表</param>
		/// <param name="updateField">设置值的列</param>
		/// <param name="updateValues">设置值列表</param>
		/// <returns>影响行数</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			// Debug timing for the paired id/value batch update.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// ids and updateValues must both be non-null, because string.Join reads each of them
			// here, before any database work.
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetBatchProperties，批量更新数据： 条件（ ids  in ("  + string.Join(",", ids)+ "），对应更新（列"+updateField+"的值 " +  string.Join(",", updateValues) +"）" );
      
			int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    // Unlike the other writes, a start entry is written before any work, and one
                    // entry per id follows it.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            // The manager is created before the length check and the transaction,
                            // on the same business helper the transaction is later begun on.
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);

                            // The i-th id receives the i-th value, so the arrays must have the
                            // same length; 3 ids with 2 values fail here before the transaction
                            // begins, and nothing is updated.
                            if (ids.Length != updateValues.Length)
                            {
								Exception ex = new Exception("源键值数组与更新键值数组数量不符");
								BaseExceptionManager.LogException(dbHelper, userInfo, ex);
								throw ex;
                            }
                            
                            // The transaction starts only after the length check has passed.
                            helperBusiness.BeginTransaction();
                            // index walks updateValues in step with the foreach over ids.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // Each id gets a single-column pair built from updateField and its
                                // matching value; the change text is taken before the update.
                                string logText = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Adds this id's affected rows to the running total.
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // One operation entry per id, after that id's update.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                                index++;
                            }
                            
                            // Commit after all ids are updated; an exception before this point
                            // takes the rollback path below.
                            helperBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
                            helperBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 按编号批量对应设置属性
		/// <summary>
		/// 按编号批量对应设置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">编号列表</param>
		/// <param name="updateField">设置值的列</param>
		/// <param name="updateValues">设置值列表</param>
		/// <returns>影响行数</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		{
			// Debug timing for the paired code/value batch update.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// codes and updateValues must be non-null, because string.Join reads both here.
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",",codes)  + "），对应更新（列"+updateField+"的值 " +  string.Join(",", updateValues) +"）" );
      
			int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // The transaction is begun on the helper the manager was built on, so
                            // the manager's updates below run inside it.
                            helperBusiness.BeginTransaction();
                            // No length check here: updateValues needs at least as many entries as
                            // codes, and the i-th code takes the i-th value. A shorter array makes
                            // the indexer throw and the catch rolls back, while extra values are
                            // ignored.
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // Updates by matching the code column directly with the pair-based
                                // SetProperty, without resolving ids or calling GetUpdateLog.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(tMobileBillDetailIDMsgEntity.FieldCode,code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Because no change text is built, the entry holds the raw code,
                                // field name and new value.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                index++;
                            }
                            
                            // Commit once every code has been processed.
                            helperBusiness.CommitTransaction();
                        }
						catch (Exception ex)
						{
                            helperBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion


		#region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 获取多个属性
		/// <summary>
		/// 获取多个属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">条件列</param>
		/// <param name="values">条件列值列表</param>
		/// <param name="targetField">返回列</param>
		/// <returns>属性值</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			// Debug timing for the multi-value property read.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// values must not be null, because string.Join reads it here; the log shows the
			// condition as "fieldName in (...)".
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetProperties01，根据条件：" + fieldName+" in ("+ string.Join(",", values) + ")，获取列数组："+targetField);
			// No initial value is needed, because every path that reaches the return assigns it
			// and every other path throws.
			string[] returnValue;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    // Access entry written before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // Returns the targetField values of the rows whose fieldName equals
                            // any element of values.
                            returnValue = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion
        
		#region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField) 获取多个属性
		/// <summary>
		/// 获取多个属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">参数列表</param>
		/// <param name="targetField">返回列</param>
		/// <returns>属性值</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			// Debug timing for the multi-value read by condition pairs.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组："+targetField);
			// Assigned in the try; every other path throws before the return.
			string[] returnValues;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    // Access entry written before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // Returns the targetField values of the rows that match the
                            // whereParameters list.
                            returnValues = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValues;
		}
		#endregion

		#region public string Add(BaseUserInfo userInfo, tMobileBillDetailIDMsgEntity entity, out string statusCode, out string statusMessage) 增加实体
		/// <summary>
		/// 增加实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">返回状态：成功或失败</param>
		/// <param name="statusMessage">返回信息</param>
		/// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, tMobileBillDetailIDMsgEntity entity, out string statusCode, out string statusMessage)
        {
			// Debug timing for a single insert.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：Add");
			string returnValue = string.Empty;
			// statusCode starts empty. statusMessage has no initial value, which the compiler
			// allows because it is assigned in the try and every other path throws.
			statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
							// No transaction is used for a single insert; the string AddEntity
							// returns becomes the method result and appears in the log entry.
							returnValue = manager.AddEntity(entity);

							// The status is set only after AddEntity returns, so OKAdd always
							// means the insert completed; the message text is looked up from that
							// code.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
                            // Operation entry written after the insert, naming the new key.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int Update(BaseUserInfo userInfo, tMobileBillDetailIDMsgEntity entity, out string statusCode, out string statusMessage) 更新实体
		/// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">返回状态：成功或失败</param>
		/// <param name="statusMessage">返回信息</param>
		/// <returns>影响行数</returns>
		public int Update(BaseUserInfo userInfo, tMobileBillDetailIDMsgEntity entity, out string statusCode, out string statusMessage)
		{
			// Debug timing for a single update.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：Update");
			int returnValue = 0;
			statusCode = string.Empty;
            // Holds the change text so it can be appended to the operation entry after the update.
            string logText = string.Empty;


            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
							
							// Change text taken before UpdateEntity, so any stored values it
							// consults are still the values before this change.
							logText = manager.GetUpdateLog(entity);
							// Affected-row count from the manager becomes the result; no
							// transaction is begun.
							returnValue = manager.UpdateEntity(entity);

							// OKUpdate is set only after UpdateEntity returned without an
							// exception.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
                            
                            // Operation entry written after the update with the entity's id and
                            // the change text.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logText);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
        #endregion

		#region public int SetDeleted(BaseUserInfo userInfo, string id) 置删除标志
		/// <summary>
		/// 置删除标志
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">主键</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			// Debug timing for soft delete by id.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    // The entry is written before the delete runs, so it is present even when the
                    // delete fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // false is passed as the second argument; the affected-row count
                            // becomes the result.
                            returnValue = manager.SetDeleted(id, false);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 置删除标志
		/// <summary>
		/// 置删除标志
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">参数</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			// Debug timing for soft delete by a condition pair.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// parameter.Value must not be null: ToString is called here outside any try block, so
			// a null Value throws before a connection opens.
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetDeleted02，条件："+parameter.Key + "="+parameter.Value.ToString() );
            int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    // The condition is logged before the delete, as in the id overload.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // This overload passes only the pair, without the second argument the
                            // id and list overloads give.
                            returnValue = manager.SetDeleted(parameter);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters) 置删除标志
		/// <summary>
		/// 置删除标志
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">参数列表</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			// Debug timing for soft delete by a list of condition pairs.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetDeleted03，参数：" + DotNet.Utilities.ConvertUtil.ParametersToString( parameters));
            int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    
                    // Condition pairs are rendered again for the operation entry, which is written
                    // before the delete.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + DotNet.Utilities.ConvertUtil.ParametersToString( parameters));

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // All pairs form the condition; false is passed as the second
                            // argument, as in the id overload.
                            returnValue = manager.SetDeleted(parameters, false);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion
        
		#region public int SetDeletedByCode(BaseUserInfo userInfo, string code) 按编号置删除标志
		/// <summary>
		/// 按编号置删除标志
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>影响行数</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			// Debug timing for soft delete by code.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // Soft-deletes rows whose code column equals code, through the pair
                            // overload; no entry is written beforehand.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>(tMobileBillDetailIDMsgEntity.FieldCode, code));

                            // Written only after the delete returns, so only successful calls
                            // reach the operation log.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public string BatchAdd(BaseUserInfo userInfo, tMobileBillDetailIDMsgEntity[] entities, out string statusCode, out string statusMessage) 批量新增
		/// <summary>
		/// 批量新增
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体</param>
		/// <param name="statusCode">返回状态：成功或失败</param>
		/// <param name="statusMessage">返回信息</param>
		/// <returns>主键</returns>
		public string BatchAdd(BaseUserInfo userInfo, tMobileBillDetailIDMsgEntity[] entities, out string statusCode, out string statusMessage)
		{
			// Debug timing for the batch insert.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：BatchAdd");
			string returnValue = string.Empty;
			// statusMessage is left unassigned until the try; every path that returns has set it.
			statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            // One transaction on the business helper covers every insert in the
                            // batch.
                            helperBusiness.BeginTransaction();
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // returnValue is overwritten on each pass, so the method returns the
                            // key of the last entity added. Three entities return the third key,
                            // and an empty array returns string.Empty while still reporting OKAdd.
                            foreach(tMobileBillDetailIDMsgEntity entity in entities)
                            {
							    returnValue = manager.AddEntity(entity);
							    // One operation entry per inserted entity, naming its new key.
							    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
							// Status is set after the loop and before commit.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
                            // Commit after all inserts; an exception before this point takes the
                            // rollback path.
                            helperBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
                            helperBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int BatchUpdate(BaseUserInfo userInfo, tMobileBillDetailIDMsgEntity[] entities, out string statusCode, out string statusMessage) 批量更新
		/// <summary>
		/// 批量更新
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体</param>
		/// <param name="statusCode">返回状态：成功或失败</param>
		/// <param name="statusMessage">返回信息</param>
		/// <returns>影响行数</returns>
		public int BatchUpdate(BaseUserInfo userInfo, tMobileBillDetailIDMsgEntity[] entities, out string statusCode, out string statusMessage)
		{
			// Debug timing for the batch update.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：BatchUpdate");
			int returnValue = 0;
			statusCode = string.Empty;
            // Reused for each entity's change text inside the loop.
            string logText = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            // One transaction covers all updates in the batch.
                            helperBusiness.BeginTransaction();
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            foreach (tMobileBillDetailIDMsgEntity entity in entities)
                            {
						        // Change text for this entity, taken before its update.
						        logText = manager.GetUpdateLog(entity);
                                // Counts are summed; two entities that each update one row return
                                // 2.
                                returnValue += manager.UpdateEntity(entity);
						        
                                // One operation entry per entity, naming its id.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id +"，" + logText);
                            }
							// OKUpdate is reported once for the whole batch, after every entity
							// has been updated.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// Commit once the status is set.
							helperBusiness.CommitTransaction();
						}
						catch (Exception ex)
						{
							helperBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion
        
		#region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids) 按Id批量置删除标志
		/// <summary>
		/// 按Id批量置删除标志
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">主键列表</param>
		/// <returns>影响行数</returns>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			// Debug timing for the batch soft delete by ids.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			// ids must not be null, because string.Join reads it here.
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：BatchSetDelete，批量设置删除标志 ids："+ string.Join(",", ids));
            int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    // Entry listing all ids, written before the delete, so it is present even when
                    // the delete rolls back.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);
                            // The transaction wraps a single array-based delete call.
                            helperBusiness.BeginTransaction();
                            // All ids are passed in one call, with false as the second argument;
                            // the affected-row count is returned.
                            returnValue = manager.SetDeleted(ids, false);
                            helperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion

		#region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes) 按编号批量置删除标志
		/// <summary>
		/// 按编号批量置删除标志
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">编号列表</param>
		/// <returns>影响行数</returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			// Debug timing for the batch soft delete by codes.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：BatchSetDeleteByCodes，Code："+ string.Join(",", codes));
            int returnValue = 0;
            // Declared here but assigned and used only inside the inner try.
            string[] ids = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helperBusiness.Open(this.BusinessDbConnection);
                            tMobileBillDetailIDMsgManager manager = new tMobileBillDetailIDMsgManager(helperBusiness, userInfo);

                            // Codes are resolved to ids before the transaction begins, so this
                            // lookup runs outside it.
                            ids = manager.GetProperties(tMobileBillDetailIDMsgEntity.FieldCode, codes, tMobileBillDetailIDMsgEntity.FieldId);
                            
                            // The transaction covers only the delete call.
                            helperBusiness.BeginTransaction();
                            // Deletes by the resolved ids, with false as the second argument as in
                            // BatchSetDelete.
                            returnValue = manager.SetDeleted(ids, false);
                            helperBusiness.CommitTransaction();

                            // Written after the commit and listing the resolved ids rather than
                            // the codes, so it appears only for a successful delete.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,"批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));

						}
						catch (Exception ex)
						{
							helperBusiness.RollbackTransaction();
							BaseExceptionManager.LogException(dbHelper, userInfo, ex);
							throw ex;
						}
						finally
						{
							helperBusiness.Close();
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
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return returnValue;
		}
		#endregion
    }
}
