/*
 * Exposes ticket-sale list records as a service (WCF attributes, remotable by reference), where
 * every public method wraps one call into tbticketsaleListIDManager or DbLogic with the same
 * connection, logging and error-handling pattern. Each call opens a user-center connection first
 * and keeps it for audit entries and exception logging, then opens a separate business connection
 * for the actual reads and writes. Methods pair BaseBusinessLogic.StartDebug with EndDebug and
 * write a plain-text LogUtil line before touching either database. Overloads that change many rows
 * in one call open a transaction on the business connection only, so audit rows already written to
 * the user-center database remain after a rollback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 售票记录服务类
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tbticketsaleListIDService : MarshalByRefObject, ItbticketsaleListIDService, ItbticketsaleListIDServiceAuto
    {
        /// <summary>
        /// Label passed to every BaseLogManager audit entry and LogUtil line, so all records from
        /// this class can be grouped under one service name.
        /// </summary>
        private string serviceName = "tbticketsaleListID";

        /// <summary>
        /// The connection string is copied from BaseSystemInfo when the instance is constructed, so
        /// a later change to BaseSystemInfo.UserCenterDbConnection is not seen by an instance that
        /// already exists. This connection is used for audit and exception records only.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// Same per-instance copy as above, but for the database holding the ticket-sale table that
        /// every manager and DbLogic call below works against.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        public tbticketsaleListIDService()
        {
        }

		#region 获取数据表 GetDataTable:01
        /// <summary>
        /// Returns every column of the rows whose fieldName column matches any entry of values,
        /// always ordered by the entity's FieldSortCode column. The caller cannot change the sort
        /// here, unlike overloads 02 and 03 below.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
		    // The returned start value is handed to EndDebug at the end; if any step throws, the
		    // exception leaves the method before EndDebug, so a failed call has only its start
		    // recorded.
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join throws ArgumentNullException when values is null, so a null array fails
            // here before either database connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
			
            // Preset to an empty table with the entity's table name; on success it is replaced by
            // the manager's result, and on failure it is never returned because the exception
            // propagates.
            DataTable result = new DataTable(tbticketsaleListIDEntity.TableName);
            // Helper type comes from the configured user-center database type; the using block
            // disposes it even when Close in the finally below is reached through an exception.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    // Opened before the business connection so that a failure in any later step
                    // still has a working connection for BaseExceptionManager to record it.
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					// Read calls write their audit entry before the query runs, so an entry exists
					// even if the business query later fails.
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"获取数据表01", MethodBase.GetCurrentMethod());
					
                    // Business helper is nested inside the user-center block; both are disposed in
                    // reverse order of opening when the method leaves.
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // The manager performs the query on the business connection; the sort
                            // argument is fixed to FieldSortCode rather than taken from the
                            // caller.
                            result = manager.GetDataTable(fieldName, values, tbticketsaleListIDEntity.FieldSortCode);
                            // The table name is set again after the manager returns, so the table
                            // sent back through the service always carries the entity's name;
                            // DataTable serialization fails when TableName is empty.
                            result.TableName = tbticketsaleListIDEntity.TableName;
                        }
                        catch (Exception ex) 
						{
                            // Failures in the business block are logged through the user-center
                            // connection, which is still open at this point, and then rethrown to
                            // the outer handler.
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                            throw ex;
                        }
                        finally 
						{
                            // Closing in finally releases the business connection on success and
                            // on failure alike, before control returns to the outer try.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex) 
				{
                    // Catches failures from opening the user-center connection, from the audit
                    // write, and the exception rethrown by the inner catch, which is therefore
                    // passed to LogException a second time here before leaving the method.
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    // Runs after the business connection is already closed, so both connections
                    // are released whichever step failed.
                    userCenterDbHelper.Close();
                }
            }
			
		    // Reached only when both try blocks finished without throwing.
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 获取数据表 GetDataTable:02
		/// <summary>
        /// 获取数据表
        /// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回的字段,缺省(null 或 "" )时返回所有字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
	 	    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whereSql text is copied into the plain log line exactly as the caller passed it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
			
			// An empty or null sort falls back to FieldSortCode; for example, a call with sort =
			// "" queries ordered by that column, while sort = "Id" is passed through untouched.
			if (string.IsNullOrEmpty(sort))
			{
				sort = tbticketsaleListIDEntity.FieldSortCode;
			}
			DataTable result = new DataTable(tbticketsaleListIDEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"获取数据表02", MethodBase.GetCurrentMethod());
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // selectField and whereSql are forwarded as given; per the parameter
                            // docs, a null or empty selectField makes the manager return all
                            // columns.
                            result = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same serialization reason as in overload 01.
                            result.TableName = tbticketsaleListIDEntity.TableName;
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 获取数据表 GetDataTable:03
		/// <summary>
        /// 获取数据表
        /// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="selectField">返回的字段,缺省(null 或 "" )时返回所有字段</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil turns the key/value condition list into text only for this log line; the
            // query below receives the list itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            
			// Same default-sort rule as overload 02: null or "" becomes FieldSortCode.
			if (string.IsNullOrEmpty(sort))
			{
				sort = tbticketsaleListIDEntity.FieldSortCode;
			}
			DataTable result = new DataTable(tbticketsaleListIDEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo,serviceName,"获取数据表03", MethodBase.GetCurrentMethod());
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // The manager overload takes selectField before the parameter list,
                            // the reverse of this method's own argument order, so keep this order
                            // when editing the call.
                            result = manager.GetDataTable(selectField, parameters, sort);
                            result.TableName = tbticketsaleListIDEntity.TableName;
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion

        #region 获取分页数据表
        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">返回记录集总数</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">返回的字段,缺省(null 或 "" )时返回所有字段</param>
        /// <param name="whereSql">过滤条件</param>
        /// <param name="sort">排序字段,默认ID</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo,out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the requested page index but not the page size.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
			
			// recordCount is an out parameter assigned only by DbLogic below; if the call throws,
			// the method never returns, so the caller never reads an unset count.
			DataTable result = new DataTable(tbticketsaleListIDEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					// Audit entry is written before paging starts, as in the other read methods.
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo,serviceName,"取分页数据表01", MethodBase.GetCurrentMethod());
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            // Paging bypasses the manager and goes straight to DbLogic, naming the
                            // table and the FieldId column. Unlike the GetDataTable overloads, an
                            // empty sort is not replaced with a default here, so whatever DbLogic
                            // does with an empty sort applies.
                            result = DbLogic.GetDataTableByPage(helper,out recordCount, tbticketsaleListIDEntity.TableName, tbticketsaleListIDEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed so the serialized page keeps the entity table name.
                            result.TableName = tbticketsaleListIDEntity.TableName;
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{					
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
        #endregion
		
		#region 取实体接口 GetEntity:01
        /// <summary>
        /// 取实体接口
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">主键</param>
        /// <returns>tbticketsaleListIDEntity</returns>
        public tbticketsaleListIDEntity GetEntity(BaseUserInfo userInfo, string id)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // The id is written to the plain log before lookup, whether or not a matching row
            // exists.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

			// Stays null until the manager returns; what the manager gives back when no row
			// matches is what the caller receives.
			tbticketsaleListIDEntity entity = null;
            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"取实体01", MethodBase.GetCurrentMethod());
                    
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // Lookup runs by primary key on the business connection; no
                            // transaction is needed because this is a single read.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return entity;
        }
		#endregion
		
		#region 取实体接口 GetEntityByCode
        /// <summary>
        /// 取实体接口
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">[Code]列的值</param>
        /// <returns>tbticketsaleListIDEntity</returns>
        public tbticketsaleListIDEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {		    
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // Logs the code value before any connection is opened, so even calls that fail to
            // connect leave this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);


			tbticketsaleListIDEntity entity = null;
            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"按编号取实体", MethodBase.GetCurrentMethod());
                    
					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // The manager resolves the row by its Code column rather than by
                            // primary key.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return entity;
        }
		#endregion
		
		#region 按系统编号 取ID值
        /// <summary>
        /// 按系统编号 取ID值 
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">[Code]列的值</param>
        /// <returns>[Id]列的值</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // Logs the requested code; the resolved id is not logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

			string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					// Audit entry for this lookup is written before the business query, as in the
					// other read paths.
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"按Id取编号", MethodBase.GetCurrentMethod());
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{                            
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // Builds a one-pair condition Code = code and asks the manager for the
                            // Id column of the match; for code "A01" the effective filter is
                            // FieldCode equal to "A01" with FieldId as the target column.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tbticketsaleListIDEntity.FieldCode, code), tbticketsaleListIDEntity.FieldId);
                        }
                        catch (Exception ex) {
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                            throw ex;
                        }
                        finally {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex) 
				{
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 按系统编号 取Name值
        /// <summary>
        /// 按系统编号 取Name值 
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">[Code]列的值</param>
        /// <returns>[Name]列的值</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // Same shape as GetIdByCode; only the returned column differs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

			string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"按Id取Name", MethodBase.GetCurrentMethod());
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{                            
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // Filters on the Code column and returns the Name column of the
                            // matching row through the manager's single-value GetProperty.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tbticketsaleListIDEntity.FieldCode, code), tbticketsaleListIDEntity.FieldName);
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 按编号 取Name值
        /// <summary>
        /// 按编号 取Name值 
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="Id">[Id]列的值</param>
        /// <returns>所选编号的Name值</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {		    
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // The parameter is named Id here, while the other methods use id.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

			string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"按Id取Name", MethodBase.GetCurrentMethod());
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{                            
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // Filter uses the primary-key column, so at most the row with that id
                            // is considered; the Name column is the value returned.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tbticketsaleListIDEntity.FieldId, Id), tbticketsaleListIDEntity.FieldName);
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 按编号 取某列的值
        /// <summary>
        /// 按编号 取某列的值 
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">[Id]列的值</param>
		/// <param name="targetField">返回的字段</param>
        /// <returns>所查找的字符串值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id,string targetField)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // Logs both the id and the requested column name.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

			string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"获取属性01", MethodBase.GetCurrentMethod());
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{                            
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // Same query as GetNameById, except the caller chooses the returned
                            // column through targetField, which is passed through unchanged as a
                            // column name.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tbticketsaleListIDEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 按条件 取某列的值
		/// <summary>
        /// 按条件 取某列的值
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">where条件参数</param>
		/// <param name="targetField">返回的字段</param>
        /// <returns>所查找的字符串值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // parameter.Value.ToString() throws NullReferenceException when the value is null, so
            // a null condition value fails here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

			string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"获取属性02", MethodBase.GetCurrentMethod());
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{                            
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // The single key/value pair is handed to the manager unchanged as the
                            // where condition.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 按条件 取某列的值
		/// <summary>
        /// 按条件 取某列的值
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">条件参数</param>
		/// <param name="targetField">返回的字段</param>
        /// <returns>所查找的字符串值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // The full condition list is rendered into the log before the query runs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

			string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"获取属性03", MethodBase.GetCurrentMethod());
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // Passes the whole list of conditions; how the pairs are combined is
                            // decided by the manager's GetProperty overload.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
			
		#region 按Id更新某些列的值
        /// <summary>
        /// 按Id更新某些列的值
        /// <example>
        /// <code>
        /// //例:更新 name = "中国"，where:  id = "1"
        /// //            或者id in ("1","2")
        /// int result = userService.SetProperty("id", "1",
        ///                new List-KeyValuePair-string,object>(new[] { 
        ///                    new KeyValuePair<string, object>("name", "中国") }));
        /// </code>
        /// </example>
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">[Id]列的值</param>
		/// <param name="parameters">返回的字段</param>
        /// <returns>更新的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // Update methods log the new values here, but their audit entries are written only
            // after the write succeeds.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

			// Starts at zero so the returned count stays 0 unless the manager reports updated
			// rows.
			int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    // No audit entry is written at this point, unlike the read methods; the record
                    // is added after the update below.
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
				            // The change description is built before the write, while the stored
				            // row still holds its old values; building it after SetProperty would
				            // describe the row in its already-updated state.
				            string updateLog  = manager.GetUpdateLog(id, parameters);
							
                            // The manager's return value is passed back unchanged as the count of
                            // updated records.
                            result = manager.SetProperty(id, parameters);
							
							// Written only when the update succeeded, so a failed update leaves no
							// audit entry, only the exception log.
							BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"设置属性01", MethodBase.GetCurrentMethod(),"更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 按条件更新某些列的值
        /// <summary>
        /// 按条件更新某些列的值
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameter">where条件参数</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>更新的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // Both the condition and the new values are logged before any lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
				            // Resolves the condition to one id with the single-value GetProperty,
				            // so only one matching row is updated even when the condition matches
				            // several.
				            string id  = manager.GetProperty(whereParameter, tbticketsaleListIDEntity.FieldId);
                            
				            // Change log for that id is taken before the write for the same reason
				            // as in SetProperty01.
				            string updateLog  = manager.GetUpdateLog(id, parameters);
							// Updates by the resolved id, not by the original condition.
							result = manager.SetProperty(id, parameters);
							// Audit entry records the resolved id, which lets a reader of the log
							// see which row the condition picked.
							BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"设置属性02", MethodBase.GetCurrentMethod(),"更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 按条件更新某些列的值
        /// <summary>
        /// 按条件更新某些列的值
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">where条件参数</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>更新的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // Logs the condition list and the update list together before the lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
				            // Collects the ids of all rows matching the condition list before
				            // changing any of them, so the set of rows updated is fixed by this
				            // read.
				            string[] ids  = manager.GetProperties(whereParameters, tbticketsaleListIDEntity.FieldId);
							
				            // No BeginTransaction is called in this overload, unlike overloads 04
				            // and 05, so a failure partway through does not roll back the rows
				            // already updated. An empty ids array skips the loop and returns 0.
				            foreach(string id in ids)
				            {
				                // The change log is computed per id, right before that row is
				                // written.
				                string updateLog  = manager.GetUpdateLog(id, parameters);
                            
							    // Counts accumulate across rows; for ids {"a","b","c"} where each
							    // update reports 1, the method returns 3.
							    result += manager.SetProperty(id, parameters);
							    // One audit entry per updated row, each naming its own id.
							    BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"设置属性03", MethodBase.GetCurrentMethod(),"更新(id:" + id + ")：" + updateLog);
							}
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 按条件更新某些列的值
        /// <summary>
        /// 按条件更新某些列的值
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">属性名</param>
		/// <param name="values">属性值</param>
        /// <param name="parameter">更新参数</param>
        /// <returns>更新的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // string.Join throws on a null values array here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

			int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            // Transaction starts before the id lookup, so the lookup and every
                            // per-row update run inside it on the business connection.
                            helper.BeginTransaction();
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
				            // Finds ids of rows whose name column matches any entry of values; the
				            // update below then runs once per id.
				            string[] ids  = manager.GetProperties(name, values, tbticketsaleListIDEntity.FieldId);
							
				            foreach(string id in ids)
				            {
				                // This overload updates a single column, so the single-pair
				                // overloads of GetUpdateLog and SetProperty are used.
				                string updateLog  = manager.GetUpdateLog(id, parameter);
                            
							    // Summed per row as in overload 03; rows that report 0 add nothing
							    // to the count.
							    result += manager.SetProperty(id, parameter);
							    // Audit entries go through the user-center connection, which is
							    // outside the business transaction, so entries written for earlier
							    // rows remain if a later row fails and the business changes are
							    // rolled back.
							    BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"设置属性04", MethodBase.GetCurrentMethod(),"更新(id:" + id + ")：" + updateLog);
							}
							// Commit runs only after every id has been processed; any exception in
							// the loop skips it and reaches the rollback below.
							helper.CommitTransaction();
                        }
                        catch (Exception ex) 
						{
                            // Rollback runs before the exception is logged, undoing every row
                            // update made in this call on the business connection.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 按条件更新某些列的值
        /// <summary>
        /// 按条件更新某些列的值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">属性名</param>
		/// <param name="values">属性值</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>更新的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // Same log format as overload 04, with a list of new values instead of one pair.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

			int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            // All lookups and updates below share this transaction.
                            helper.BeginTransaction();
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
				            // Filled by one of the two branches below; both paths feed the same
				            // update loop.
				            string[] ids = null;
				            // The comparison ignores case, so "Id", "ID" and "id" all take the
				            // direct path; any other column name goes through a lookup first.
				            if (name.ToLower() != "id")
				            {
				                // For a non-id column, rows whose name column matches any value
				                // are resolved to their ids, as in overload 04.
				                ids  = manager.GetProperties(name, values, tbticketsaleListIDEntity.FieldId);
				            }
				            else
				            {
				                // When the column is the id itself, the values are used as ids
				                // without querying; for values {1, "2", null} this yields {"1",
				                // "2", null}, and the null entry is passed to GetUpdateLog and
				                // SetProperty as is.
				                ids  = Array.ConvertAll(values, value => value == null ? null : value.ToString());
				            }
							
				            // Each id gets its own change log, update and audit entry; result
				            // accumulates the per-row counts.
				            foreach(string id in ids)
				            {
				                string updateLog  = manager.GetUpdateLog(id, parameters);
                            
							    result += manager.SetProperty(id, parameters);
							    // As in overload 04, audit rows written here are not undone by the
							    // business rollback.
							    BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"设置属性05", MethodBase.GetCurrentMethod(),"更新(id:" + id + ")：" + updateLog);
							}
							// Commit only after the whole loop succeeds.
							helper.CommitTransaction();
                        }
                        catch (Exception ex) 
						{
                            // Rolls back every update made in this call before logging and
                            // rethrowing.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
				
		#region 批量更新记录的某列名称为值
		/// <summary>
        /// 批量更新记录的某列名称为值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">记录Id[Id]数组</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">被更新的值数组</param>
        /// <returns>更新的记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // Both arrays are joined into the log line; a null ids or updateValues throws here
            // before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，"
                    + "批量更新数据： 条件（ ids  in (" + string.Join(",", ids) +"），"
                    + "对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) +"）");

			int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					// This method writes a start entry before the updates, plus one entry per
					// updated row inside the loop.
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"设置批量属性-开始", MethodBase.GetCurrentMethod());
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            
							// ids and updateValues are paired by position, so their lengths must
							// be equal; for ids of length 3 and values of length 2 this throws
							// before any row is touched.
							if (ids.Length != updateValues.Length)
							{
							    // A plain Exception is thrown with a message saying the source key
							    // array and update array counts differ; the caller sees only that
							    // message text, not a typed argument error.
							    Exception argExp = new Exception("源键值数组与更新键值数组数量不符");
                                // Logged here explicitly, and logged again by both catch blocks it
                                // passes through on the way out.
                                BaseExceptionManager.LogException(userCenterDbHelper,userInfo, argExp);
                                throw argExp;
							}
							
                            // The transaction begins only after the length check passes, so a
                            // mismatch never opens one.
                            helper.BeginTransaction();
							
							// Position counter that pairs each id with its value: ids {"7","8"}
							// with values {"x","y"} set the column to "x" on row 7 and "y" on row
							// 8.
							int i= 0;
				            foreach(string id in ids)
				            {
				                // The change log for one column is built from the pair the next
				                // line will write, before the row changes.
				                string updateLog  = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                            
							    // Each row gets its own value, so this is a one-to-one update
							    // rather than one value applied to all rows.
							    result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
							    BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"设置批量属性", MethodBase.GetCurrentMethod(),"更新(id:" + id + ")：" + updateLog);
								// Advanced after each id so the next iteration reads the next
								// value.
								i++;
							}
							// Commit runs only after all paired updates succeed; otherwise the
							// catch rolls back the whole batch.
							helper.CommitTransaction();
                        }
                        catch (Exception ex) 
						{
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 按条件编号批量更新记录的某列名称为值
        /// <summary>
        /// 按条件编号批量更新记录的某列名称为值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">[Code]列的值数组</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">被更新的值数组</param>
        /// <returns>更新的记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo,  string[] codes, string updateField,  string[] updateValues)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both arrays are joined for the log; a null array throws before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，"
                    + "批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) +"），"
                    + "对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) +"）");

			int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    // No start entry is written here; this method records one audit entry per code
                    // inside the loop.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
							// The transaction covers every code in the batch.
							helper.BeginTransaction();
							
							// Pairs codes with updateValues by position, as in SetBatchProperties,
							// but no length check is made: if updateValues is shorter than codes,
							// indexing throws, which rolls back the transaction.
							int i= 0;
				            foreach(string code in codes)
				            {
							    // Uses the manager overload that takes a where pair and a set
							    // pair, so the update is applied by Code directly rather than
							    // through an id lookup; every row sharing that code is affected,
							    // and the returned counts are summed.
							    result += manager.SetProperty(new KeyValuePair<string, object>(tbticketsaleListIDEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
							    // The audit text states the code, column and new value directly
							    // instead of a GetUpdateLog description.
							    BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"按编号设置批量属性", MethodBase.GetCurrentMethod(),"更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
								// Moves to the next value so each code receives its own.
								i++;
							}
							// Commit only after every code has been updated.
							helper.CommitTransaction();
                        }
                        catch (Exception ex) 
						{
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 按条件取多个属性
		/// <summary>
        /// 按条件取多个属性
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">名称</param>
		/// <param name="values">值</param>
		/// <param name="targetField">返回的字段</param>
        /// <returns>字符串数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values,string targetField)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // Logs the in-list and the requested column; a null values array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

			string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					// Audit entry written before the lookup, as in the other reads.
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"取多属性01", MethodBase.GetCurrentMethod());
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{                            
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);

                            // Returns the targetField values of all rows whose fieldName column
                            // matches any entry of values; this is the same manager call used to
                            // turn codes into ids in the batch methods.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 按条件取多个属性值数组
		/// <summary>
        /// 按条件取多个属性值数组
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">条件参数</param>
		/// <param name="targetField">返回的字段</param>
        /// <returns>字符串数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo,  List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // The condition list is rendered for logging only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

			string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"取多属性02", MethodBase.GetCurrentMethod());
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{                            
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // Returns one value per matching row from the condition list, the same
                            // call SetProperty overload 03 uses to collect ids.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion

        #region 实体操作 增 删 改
        #region 新增实体
        /// <summary>
        /// 新增实体
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
        /// <param name="statusCode">状态[状态编号|含义之间竖线分割,编号从0开始]</param>
        /// <param name="statusMessage">状态[状态编号|含义之间竖线分割,编号从0开始]</param>
        /// <returns>id</returns>
        public string Add(BaseUserInfo userInfo, tbticketsaleListIDEntity entity, out string statusCode, out string statusMessage)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // Returned as is if nothing is assigned later; in practice the method returns only
            // after AddEntity has set it.
            string result = string.Empty;
            // statusCode is an out parameter, so it needs a value on every normal return; it is
            // set to empty first and overwritten on success.
            statusCode = string.Empty;
            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // Returns the id of the newly added record, which is passed back to
                            // the caller as the method's result.
                            result = manager.AddEntity(entity);
							
						    // The success status is set only after AddEntity returns; on failure
						    // the exception leaves the method and no status is returned.
						    statusCode = StatusCode.OKAdd.ToString();
                            // The message text is looked up from the status code through the
                            // manager.
                            statusMessage = manager.GetStateMessage(statusCode);
							// Audit entry is written after the insert succeeds and names the new
							// id.
							BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"新增实体", MethodBase.GetCurrentMethod(),"新增，Id（" + result +  ")");
                        }
                        catch (Exception ex) {
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
        #endregion

        #region 更新实体
        /// <summary>
        /// 更新实体
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
        /// <param name="statusCode">状态[状态编号|含义之间竖线分割,编号从0开始]</param>
        /// <param name="statusMessage">状态[状态编号|含义之间竖线分割,编号从0开始]</param>
        /// <returns>更新的记录数</returns>
        public int Update(BaseUserInfo userInfo, tbticketsaleListIDEntity entity, out string statusCode, out string statusMessage)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
			int result = 0;
			statusCode = string.Empty;
			// Declared outside the try so it is in scope for the whole method, though it is only
			// read inside the business block.
			string updateLog  = string.Empty;
			
            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
							
				            // The change description is taken before UpdateEntity, while the
				            // stored row still holds the old values.
				            updateLog  = manager.GetUpdateLog(entity);
                            // Single-entity update without a transaction; the returned count is
                            // passed back unchanged.
                            result = manager.UpdateEntity(entity);
							
						    // Set only after the update succeeded.
						    statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
							// entity.Id is read after the write to build the audit text.
							BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"更新", MethodBase.GetCurrentMethod(),"更新：Id（" + entity.Id.ToString() +  "），" + updateLog);
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
        #endregion
        #endregion

        #region 删除记录
		#region 按主键删除记录
        /// <summary>
        /// 按主键删除记录
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">主键</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // Logs the id before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

			int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					// The audit entry for this delete is written before the delete runs, so it
					// exists even if the business call fails.
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"置删除状态01", MethodBase.GetCurrentMethod(),"Id（" + id + "）");
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // The manager's SetDeleted does the work; the returned count is passed
                            // back as is.
                            result = manager.SetDeleted(id);
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 按条件删除记录
        /// <summary>
        /// 按条件删除记录
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">参数</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // parameter.Value.ToString() throws on a null value here, before either connection is
            // opened; the same expression is used again in the audit text below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

			int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					// Audit entry records the condition before the delete runs.
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"置删除状态02", MethodBase.GetCurrentMethod(),"条件：" + parameter.Key + "=" + parameter.Value.ToString());
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // The delete is applied to every row matching the single key/value
                            // condition, and the count is returned as the manager reports it.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 按条件删除记录
        /// <summary>
        /// 按条件删除记录
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">参数列表</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // Parameter list is rendered for the log before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

			int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					// Audit entry with the full condition list, written before the delete.
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"置删除状态03", MethodBase.GetCurrentMethod(),"参数：" + ConvertUtil.ParametersToString(parameters));
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // Deletion by a list of conditions, with the count returned unchanged;
                            // no transaction is opened here.
                            result = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		
		#region 按条件编号删除记录
        /// <summary>
        /// 按条件编号删除记录
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">[Code]列的值</param>
        /// <returns>影响的记录数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

			int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    // No audit entry is written before the delete in this method; it is written
                    // after success below.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            // Builds a Code = code condition and deletes through the same
                            // single-condition overload SetDeleted02 uses, so every row sharing
                            // that code is affected.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(tbticketsaleListIDEntity.FieldCode, code));

							// Written only after the delete succeeded, unlike the other SetDeleted
							// overloads, which log before.
							BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"按编号置删除状态", MethodBase.GetCurrentMethod(),"编号：" + code );
                        }
                        catch (Exception ex) 
						{
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		#endregion

        #region 批量(增 删 改)接口 (事务性)
        #region 批量新增 BatchAdd
        /// <summary>
        /// 批量新增
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态[状态编号|含义之间竖线分割,编号从0开始]</param>
        /// <param name="statusMessage">状态[状态编号|含义之间竖线分割,编号从0开始]</param>
        /// <returns>id</returns>
        public string BatchAdd(BaseUserInfo userInfo, tbticketsaleListIDEntity[] entities, out string statusCode, out string statusMessage)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

			// Holds the id of the most recent insert; with no entities the loop never runs and the
			// empty string is returned.
			string result = string.Empty;
            statusCode = string.Empty;
            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
							// One transaction covers every insert in the batch, so either all
							// entities are added or, on any failure, none remain.
							helper.BeginTransaction();
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
							
							// Entities are inserted in array order.
							foreach(tbticketsaleListIDEntity entity in entities)
							{
                                // Overwritten on each pass, so only the last new id is returned:
                                // adding three entities that receive ids X, Y and Z returns Z.
                                result = manager.AddEntity(entity);
							    // Each insert gets its own audit entry; these live in the
							    // user-center database and are not undone by a rollback of the
							    // business transaction.
							    BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"批量新增实体", MethodBase.GetCurrentMethod(),"Id（" + result +  "）");
							}
							
						    // Success status is set even when the entity array is empty.
						    statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
							// Committed only after every insert and audit write succeeded.
							helper.CommitTransaction();
                        }
                        catch (Exception ex) {
                            // Rolls back every insert of this batch before the exception is logged
                            // and rethrown.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
        #endregion
		
		#region 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态[状态编号|含义之间竖线分割,编号从0开始]</param>
        /// <param name="statusMessage">状态[状态编号|含义之间竖线分割,编号从0开始]</param>
        /// <returns>更新的记录数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tbticketsaleListIDEntity[] entities, out string statusCode, out string statusMessage)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
			int result = 0;
			statusCode = string.Empty;
			// Reused for each entity; it holds only the description of the entity being processed.
			string updateLog  = string.Empty;
			
            using(IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
							// All updates in the batch share this transaction.
							helper.BeginTransaction();
                            tbticketsaleListIDManager manager = new tbticketsaleListIDManager(helper, userInfo);
                            
							foreach(tbticketsaleListIDEntity entity in entities)
							{
					            // The description for each entity is built before its own
					            // UpdateEntity call, while its stored row is unchanged.
					            updateLog  = manager.GetUpdateLog(entity);
                                // Counts are summed across entities; two entities that each report
                                // 1 give 2.
                                result += manager.UpdateEntity(entity);
							    // One audit entry per entity, written inside the transaction loop
							    // but on the user-center connection, so it is not rolled back with
							    // the business updates.
							    BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"批量更新实体", MethodBase.GetCurrentMethod(),"Id：" + entity.Id + "，" + updateLog);
							}
							
						    // Status is set only after all updates have run.
						    statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
							// Commit only after the whole loop succeeds.
							helper.CommitTransaction();
                        }
                        catch (Exception ex) 
						{
                            // Undoes every update of the batch on the business connection.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
        #endregion


        #region 批量设置删除标志
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">Id数组</param>
        /// <returns>更新的记录数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            // A null ids array throws in string.Join before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

			int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    userCenterDbHelper.Open(UserCenterDbConnection);
					
					// A single audit entry lists all ids and is written before the delete, so it
					// remains even if the delete is rolled back.
					BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"批量置删除状态", MethodBase.GetCurrentMethod(),"Id：" + string.Join(",", ids));
					
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
							tbticketsaleListIDManager  manager = new tbticketsaleListIDManager (helper, userInfo);
							// The transaction begins after the manager is created and covers only
							// the single SetDeleted call.
							helper.BeginTransaction();
                            // The array overload of SetDeleted handles all ids in one manager
                            // call; its count is returned.
                            result = manager.SetDeleted(ids);
							// Commit runs only when SetDeleted returned without throwing.
							helper.CommitTransaction();
                        }
                        catch (Exception ex) 
						{
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
        #endregion
		
		#region 按系统编号批量设置删除标志
		/// <summary>
        /// 按系统编号批量设置删除标志
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">[Code]数组</param>
        /// <returns>更新的记录数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
		    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

			int result = 0;
			// Declared outside the try blocks so the resolved ids remain in scope; they are used
			// for the delete and the audit text.
			string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType)) 
			{
                try 
				{
                    // No audit entry is written before the work here; the ids are logged after
                    // commit.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType)) 
					{
                        try 
						{
                            helper.Open(BusinessDbConnection);
							tbticketsaleListIDManager  manager = new tbticketsaleListIDManager (helper, userInfo);
                            // Codes are translated to ids first, outside the transaction; codes
                            // with no matching row simply produce no id.
                            ids = manager.GetProperties(tbticketsaleListIDEntity.FieldCode, codes, tbticketsaleListIDEntity.FieldId);
							// The transaction begins after the lookup and covers only the delete.
							helper.BeginTransaction();
                            // Deletes by the looked-up ids, so the count reflects the rows found
                            // for the given codes.
                            result = manager.SetDeleted(ids);
							helper.CommitTransaction();
							
                            // Written after commit, naming the resolved ids rather than the
                            // original codes.
                            BaseLogManager.Instance.Add(userCenterDbHelper,userInfo, serviceName,"批量置删除状态", MethodBase.GetCurrentMethod(),"Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex) 
						{
                            // Rolls back the delete when any step inside the business block
                            // throws.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper,userInfo, ex);
                    throw ex;
                }
                finally 
				{
                    userCenterDbHelper.Close();
                }
            }
			
		    BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(),debugStartTime);
			
            return result;
        }
		#endregion
		#endregion
	}
}
