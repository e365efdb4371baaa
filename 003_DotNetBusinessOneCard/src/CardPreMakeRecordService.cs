/*
 * Serves create, read, update and delete-flag operations on the card pre-make record table, and
 * every public method follows the same sequence. It records a debug start mark and a text log
 * line, opens a helper on the user-center database, then opens a nested helper on the business
 * database. The real work runs through a CardPreMakeRecordManager bound to the business helper,
 * and both helpers are closed in finally blocks. The user-center helper is used only to write
 * operation-log entries and to record exceptions, so business rows and audit rows travel over
 * separate connections. Failures are logged and rethrown, so EndDebug runs only when a call
 * succeeds. The multi-row writes that begin a transaction on the business helper commit it after
 * their loop and roll it back on any exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// CardPreMakeRecord
	/// </summary>
	[System.ServiceModel.ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class CardPreMakeRecordService : MarshalByRefObject, ICardPreMakeRecordService, ICardPreMakeRecordServiceAuto
	{
		#region 初始化参数
		/// <summary>
		/// Label passed as the service name to every BaseLogManager entry and embedded in the text
		/// log lines. Every method of the class shares it, so entries from all methods can be
		/// grouped under one name.
		/// </summary>
		private string serviceName = "CardPreMakeRecord";
		/// <summary>
		/// Captured from BaseSystemInfo when the instance is constructed. A later change to
		/// BaseSystemInfo is not seen by an instance that already exists. The same string is given
		/// to the factory to build the helper and to Open to connect it.
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		/// <summary>
		/// Business database connection string, captured per instance like the user-center one. It
		/// is used for every data read and write, while the user-center connection carries only
		/// logs.
		/// </summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
		#endregion

		/// <summary>
		/// All state is set by the field initializers above, which run before this empty body.
		/// </summary>
		public CardPreMakeRecordService()
		{
		}

		#region 获取数据表01, GetDataTable(userInfo, fieldName, values)
/// <summary>
/// 获取数据表01
/// </summary>
/// <param name="userInfo"></param>
/// <param name="fieldName">ID列</param>
/// <param name="values">ID 值</param>
public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
{
    // StartDebug returns a start mark that EndDebug receives at the end. EndDebug is reached only
    // after both using blocks finish without an exception, so a failed call never records its end.
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	// The text log line is built before any database work. string.Join throws
	// ArgumentNullException when values is null, so a null array fails here before any connection
	// opens. userInfo.RealName is also dereferenced on this line.
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
    // Gives dt a definite value. On success it is replaced by the table the manager returns, and
    // on failure the method throws, so this empty table is never returned.
    DataTable dt = new DataTable(CardPreMakeRecordEntity.TableName);
    // The user-center helper is created from the configured user-center database type. The finally
    // below closes it, and the using then disposes it.
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            // The connection must be open before BaseLogManager.Instance.Add, because the
            // page-event entry is written through this helper.
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());
			// The business helper is nested inside the user-center block, so both connections are
			// open while the manager works. The inner one is closed and disposed first.
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					// 实体业务逻辑 DbHelper,CardPreMakeRecordEntity
					CardPreMakeRecordManager cardPreMakeRecordManager = new  CardPreMakeRecordManager( dbHelperBusinessDb,  userInfo);
					
					// FieldSortCode is always passed as the sort, so rows come back in sort-code
					// order. fieldName and values are forwarded unchanged: fieldName "Id" with
					// values {"3","8"} asks for the rows logged above as "Id in (3,8)".
					dt = cardPreMakeRecordManager.GetDataTable(fieldName, values, CardPreMakeRecordEntity.FieldSortCode);
					// Reassigned so the returned table always carries the entity table name,
					// whatever name the manager's table had.
					dt.TableName = CardPreMakeRecordEntity.TableName;
				}
				catch (Exception ex) {
					// An exception raised in the business block is recorded here through the
					// user-center helper. It is then rethrown, caught by the outer catch, and
					// recorded there a second time.
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					// Runs on success and on failure, so the business connection is closed before
					// the exception reaches the outer handler.
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
		}
        catch (Exception ex)
        {
            // Receives failures from opening the user-center connection, from writing the
            // page-event entry, and anything rethrown by the inner block, then propagates them to
            // the caller.
            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
            throw ex;
        }
        finally
        {
            // Closes the user-center connection on every path. It runs after the inner block has
            // already closed the business connection.
            dbHelper.Close();
        }
    } // end using dbHelper
    // Reached only on success, pairing with the start mark taken at entry.
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return dt;
}
#endregion

		#region 获取数据表02, GetDataTable(userInfo, where, selectField, sort)
/// <summary>
/// 获取数据表02
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="selectField">返回列，默认全部</param>
/// <param name="whereSql">条件</param>
/// <param name="sort">排序</param>
public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
{
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	// Null selectField, whereSql or sort concatenate as empty text, so this line does not fail on
	// the defaults.
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
	// A null or empty sort is replaced with FieldSortCode, so callers that omit sort get sort-code
	// order. An empty string is treated exactly like null.
	if (string.IsNullOrEmpty(sort)) {
		sort = CardPreMakeRecordEntity.FieldSortCode;
	}
    // 取实例数据表对象
    DataTable dt = new DataTable(CardPreMakeRecordEntity.TableName);
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            // Opened first because the page-event entry below is written through this connection
            // before any business query runs.
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					// 实体业务逻辑 DbHelper,CardPreMakeRecordEntity
					CardPreMakeRecordManager cardPreMakeRecordManager = new  CardPreMakeRecordManager( dbHelperBusinessDb,  userInfo);
					
					// selectField and whereSql are passed as given. whereSql is condition text
					// handed to the manager, while the parameterized overload below takes
					// key/value pairs instead.
					dt = cardPreMakeRecordManager.GetDataTable (selectField, whereSql, sort);
					// Renamed for the same reason as the other table reads, so every GetDataTable
					// overload returns a table with the entity's name.
					dt.TableName = CardPreMakeRecordEntity.TableName;
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return dt;
}
#endregion

		#region 获取数据表03, GetDataTable(userInfo, parameters, selectField, sort)
/// <summary>
/// 获取数据表03
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="selectField">返回列，默认全部</param>
/// <param name="parameters">条件参数</param>
/// <param name="sort">排序</param>
public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
{
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	// ConvertUtil.ParametersToString turns the key/value list into text for the log line.
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
	// Same defaulting as the where-text overload: an empty or missing sort becomes FieldSortCode.
	if (string.IsNullOrEmpty(sort)) {
		sort = CardPreMakeRecordEntity.FieldSortCode;
	}
    // 取实例数据表对象
    DataTable dt = new DataTable(CardPreMakeRecordEntity.TableName);
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					// 实体业务逻辑 DbHelper,CardPreMakeRecordEntity
					CardPreMakeRecordManager cardPreMakeRecordManager = new  CardPreMakeRecordManager( dbHelperBusinessDb,  userInfo);
					
					// The manager takes selectField before the parameter list, the reverse of this
					// method's own parameter order.
					dt = cardPreMakeRecordManager.GetDataTable (selectField, parameters, sort);
					dt.TableName = CardPreMakeRecordEntity.TableName;
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return dt;
}
#endregion

		#region 取分页数据表01, GetDataTableByPage(userInfo, recordCount, sort, pageIndex, pageSize, selectField, whereSql, group)
/// <summary>
/// 取分页数据表01
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="recordCount">总记录数</param>
/// <param name="sort">排序</param>
/// <param name="pageIndex">页索引</param>
/// <param name="pageSize">页大小</param>
/// <param name="selectField">返回列，默认全部</param>
/// <param name="whereSql">条件</param>
/// <param name="group">分组</param>
public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
{
    // The paging method does not default sort; whatever the caller passes, including null, goes to
    // DbLogic unchanged.
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	// Only the page index is written to the text log; pageSize and group are left out of the line.
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
	// 取实例数据表对象
    DataTable dt = new DataTable(CardPreMakeRecordEntity.TableName);
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
			// Unlike the other reads, no manager is created here; paging goes straight through
			// DbLogic on the business helper.
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					// DbLogic receives the table name and FieldId along with the paging arguments,
					// and it assigns recordCount through its out parameter. Every path that
					// returns normally passes through this call, because each catch rethrows, so
					// the compiler accepts recordCount as definitely assigned.
					dt = DbLogic.GetDataTableByPage(dbHelperBusinessDb, out recordCount, CardPreMakeRecordEntity.TableName, CardPreMakeRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
					// Renamed so the paged table carries the entity name like the other table
					// reads.
					dt.TableName = CardPreMakeRecordEntity.TableName;
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return dt;
}
#endregion

		#region 取实体01 GetEntity(userInfo, id)
/// <summary>
/// 取实体01
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="id">主键Id</param>
public CardPreMakeRecordEntity GetEntity(BaseUserInfo userInfo, string id)
{
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
    // Starts as null and is replaced by whatever the manager returns for the id.
    CardPreMakeRecordEntity entity = null;
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					// 实体对象 DbHelper,CardPreMakeRecordEntity
					CardPreMakeRecordManager cardPreMakeRecordManager = new  CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					 
					// Lookup by primary key.
					entity = cardPreMakeRecordManager.GetEntity(id);
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return entity;
}
#endregion

		#region 取实体02 GetEntityByCode(userInfo, code)
/// <summary>
/// 取实体02
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="code">条件</param>
public CardPreMakeRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
{
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	// The log line names the method GetEntityByCode directly rather than a numbered label.
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
    CardPreMakeRecordEntity entity = null;
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					// 实体对象 DbHelper,CardPreMakeRecordEntity
					CardPreMakeRecordManager cardPreMakeRecordManager = new  CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					 
					// The manager resolves the record by its code value instead of its id.
					entity = cardPreMakeRecordManager.GetEntityByCode(code);
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return entity;
}
#endregion

		#region 取Id GetIdByCode(userInfo, code)
/// <summary>
/// 取Id
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="code">代码</param>
public string GetIdByCode(BaseUserInfo userInfo, string code)
{
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
    // Declared without a value. The compiler accepts this because each catch rethrows, so the
    // return is reached only after the lookup has assigned id.
    string id;
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// Reads the FieldId column of the record whose FieldCode equals code. The
					// result is a single string.
					id = cardPreMakeRecordManager.GetProperty(new KeyValuePair<string, object>(CardPreMakeRecordEntity.FieldCode, code), CardPreMakeRecordEntity.FieldId);
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return id;
}
#endregion

		#region 取Name GetNameByCode(userInfo, code)
/// <summary>
/// 取Name
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="code">编号</param>
public string GetNameByCode(BaseUserInfo userInfo, string code)
{
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
    // Like id above, assigned only inside the business block. Failure paths throw before the
    // return.
    string name;
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// Same single-pair lookup as GetIdByCode, but it returns the FieldName column.
					name = cardPreMakeRecordManager.GetProperty(new KeyValuePair<string, object>(CardPreMakeRecordEntity.FieldCode, code), CardPreMakeRecordEntity.FieldName);
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return name;
}
#endregion

		#region 取Name GetNameById(userInfo, Id)
/// <summary>
/// 取Name
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="Id">Id</param>
public string GetNameById(BaseUserInfo userInfo, string Id)
{
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
    string name;
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// The condition key is FieldId rather than FieldCode, so the record is found
					// by primary key and its name column is read.
					name = cardPreMakeRecordManager.GetProperty(new KeyValuePair<string, object>(CardPreMakeRecordEntity.FieldId, Id), CardPreMakeRecordEntity.FieldName);
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return name;
}
#endregion

		#region 获取属性01 GetProperty(userInfo, id, targetField)
/// <summary>
/// 获取属性01
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="id">主键Id</param>
/// <param name="targetField">返回列</param>
public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
{
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
    string name;
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// targetField is passed through unchanged, so any column name the caller
					// supplies is read from the record with this id.
					name = cardPreMakeRecordManager.GetProperty(new KeyValuePair<string, object>(CardPreMakeRecordEntity.FieldId, id), targetField);
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return name;
}
#endregion

		#region 获取属性02 GetProperty(userInfo, parameters, targetField)
/// <summary>
/// 获取属性02
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="parameter">条件</param>
/// <param name="targetField">返回列</param>
public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
{
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	// parameter.Value.ToString() throws NullReferenceException when the value is null. Such a call
	// fails here, before any connection is opened.
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
    string name;
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// The caller's condition pair goes to the manager as is, so the lookup may use
					// any column, not only Id or Code.
					name = cardPreMakeRecordManager.GetProperty(parameter, targetField);
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return name;
}
#endregion

		#region 获取属性03 GetProperty(userInfo, parameters, targetField)
/// <summary>
/// 获取属性03
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="parameters">条件参数</param>
/// <param name="targetField">返回列</param>
public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
{
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
    string name;
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// With several condition pairs, the manager still returns one string for
					// targetField.
					name = cardPreMakeRecordManager.GetProperty(parameters, targetField);
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return name;
}
#endregion

		#region 根据id设置列值 SetProperty(userInfo, id, parameters)
/// <summary>
/// 根据id设置列值
/// </summary>
/// <param name="userInfo"></param>
/// <param name="id">主键</param>
/// <param name="parameters"></param>
public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
{
    // The initial zero is returned only if the manager reports zero, because any failure throws
    // before the return.
    int result = 0;
	int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            // Unlike the read methods, no page event is logged up front. The single log entry is
            // written after the update so it can include the change description.
            dbHelper.Open(UserCenterDbConnection);
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					// 设置记录到日志
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// Built before SetProperty runs, so anything it reads from the stored row
					// reflects the state before this update.
					string strLog = cardPreMakeRecordManager.GetUpdateLog(id, parameters);
					// Returns the manager's result for updating the given columns of the record
					// with this id.
					result = cardPreMakeRecordManager.SetProperty(id, parameters);
					// Written through the user-center helper only after the update returns. A
					// failed update leaves no operation-log entry, only the exception record.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + strLog);
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return result;
}
#endregion

		#region 更新属性02 SetProperty(userInfo, whereParameter, parameters)
/// <summary>
/// 更新属性02
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="whereParameter">条件</param>
/// <param name="parameters">参数</param>
public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
{
    int result = 0;
	int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	// This uses the single-pair form of ConvertUtil.ParametersToString for the condition and the
	// list form for the values.
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					// 设置记录到日志
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// The condition is first resolved to an id. Because GetProperty returns one
					// string, only the record it names is updated, even when the condition matches
					// several rows.
					string id = cardPreMakeRecordManager.GetProperty(whereParameter, CardPreMakeRecordEntity.FieldId);
					
					// The change description is taken before the update, against the resolved id,
					// as in the id-based overload.
					string strLog = cardPreMakeRecordManager.GetUpdateLog(id, parameters);
					result = cardPreMakeRecordManager.SetProperty(id, parameters);
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + strLog);
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return result;
}
#endregion

		#region 更新属性03 SetProperty(userInfo, whereParameters, parameters)
/// <summary>
/// 更新属性03
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="whereParameters">条件</param>
/// <param name="parameters">参数</param>
public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
{
	int result = 0;
	int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					// 设置记录到日志
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// Every id matching the conditions is collected first, and each record is then
					// updated by id. No transaction is begun here, so records updated before a
					// failing one keep their changes.
					string[] ids = cardPreMakeRecordManager.GetProperties(whereParameters, CardPreMakeRecordEntity.FieldId);
					foreach (string id in ids) {
						string strLog = cardPreMakeRecordManager.GetUpdateLog(id, parameters);
						// The per-record results are summed: three matching ids that each report 1
						// return 3. When no id matches, the loop body never runs and 0 is
						// returned.
						result += cardPreMakeRecordManager.SetProperty(id, parameters);
						// One log entry per record, each carrying that record's change
						// description.
						BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
					}
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
	return result;
}
#endregion

		#region 根据条件批量更新属性01 SetProperty(userInfo, name, values, parameter)
/// <summary>
/// 根据条件批量更新属性01
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="name">ID列</param>
/// <param name="values">ID 值</param>
/// <param name="parameter">更新键值对</param>
public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
{
    int result = 0;
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	// string.Join throws when values is null, so such a call fails on this line before any
	// connection opens.
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
	using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection)) {
		try {
			dbHelper.Open(UserCenterDbConnection);
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					// The transaction is begun on the business helper before the id lookup, so the
					// lookup and all the updates below run inside it.
					dbHelperBusinessDb.BeginTransaction();

					// 设置记录到日志
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// 根据名和值取记录ID数组
					string[] ids = cardPreMakeRecordManager.GetProperties(name, values, CardPreMakeRecordEntity.FieldId);
					foreach (string id in ids) {
						string strLog = cardPreMakeRecordManager.GetUpdateLog(id, parameter);
						result += cardPreMakeRecordManager.SetProperty(id, parameter);
						// Log entries go through dbHelper, a separate helper, so they are not part
						// of the business transaction and stay written if it is rolled back.
						BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
					}
					// Committed once, after every id has been updated. A failure on any id leaves
					// nothing committed.
					dbHelperBusinessDb.CommitTransaction();
				}
				catch (Exception ex) {
					// Rolls back every update made through dbHelperBusinessDb in this call before
					// the exception is logged and rethrown.
					dbHelperBusinessDb.RollbackTransaction();
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
		}
		catch (Exception ex) {
			BaseExceptionManager.LogException(dbHelper, userInfo, ex);
			throw ex;
		}
		finally {
			dbHelper.Close();
		}
	} // end using dbHelper
	BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
	return result;
}
#endregion

		#region 根据条件批量更新属性02 SetProperty(userInfo, name, values, parameters)
/// <summary>
/// 根据条件批量更新属性02
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="name">条件列</param>
/// <param name="values">条件值</param>
/// <param name="parameters">更新键值对</param>
public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
{
    int result = 0;
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
	using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection)) {
		try {
			dbHelper.Open(UserCenterDbConnection);
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					// The same transactional shape as the single-pair overload, except that each
					// record receives the whole list of key/value pairs.
					dbHelperBusinessDb.BeginTransaction();

					// 设置记录到日志
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// 根据名和值取记录ID数组
					string[] ids = null;
					// The comparison ignores case, so "Id", "ID" and "id" skip the lookup and the
					// values are used as ids directly, without checking them against the table. A
					// null name throws here, inside the try, and so reaches the rollback.
					if (name.ToLower() != "id")
						ids = cardPreMakeRecordManager.GetProperties(name, values, CardPreMakeRecordEntity.FieldId);
					else
						ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
					foreach (string id in ids) {
						string strLog = cardPreMakeRecordManager.GetUpdateLog(id, parameters);
						// The per-record results are summed into the return value.
						result += cardPreMakeRecordManager.SetProperty(id, parameters);
						BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
					}
					// Commits the updates of all records together.
					dbHelperBusinessDb.CommitTransaction();
				}
				catch (Exception ex) {
					dbHelperBusinessDb.RollbackTransaction();
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
		}
		catch (Exception ex) {
			BaseExceptionManager.LogException(dbHelper, userInfo, ex);
			throw ex;
		}
		finally {
			dbHelper.Close();
		}
	} // end using dbHelper
	BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
	return result;
}
#endregion

		#region 批量更新多个属性 SetBatchProperties(userInfo, ids, updateField, updateValues)
/// <summary>
/// 批量更新多个属性
/// </summary>
/// <param name="ids">条件 id集合</param>
/// <param name="updateField">更新列名</param>
/// <param name="updateValues">更新列值，需要跟 id集合 对应</param>
public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
{
    int result = 0;
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	// The log pairs the id list with the value list only as text; the actual pairing is done by
	// position in the loop below.
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
	using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection)) {
		try {
			dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// The length check runs before the transaction begins. Three ids with two
					// values throw here, before any record is touched.
					if (ids.Length != updateValues.Length)
					{
						Exception ex = new Exception("源键值数组与更新键值数组数量不符");
						BaseExceptionManager.LogException(dbHelper, userInfo, ex);
						// Thrown inside the try, so the catch below handles it like any other
						// failure. The message has already been recorded on the previous line.
						throw ex;
					}
					// Begun only after the arrays are confirmed to match, so the updates of all
					// ids commit or roll back together.
					dbHelperBusinessDb.BeginTransaction();
					// Pairs ids and values by position. With ids {"a","b"} and values {"1","2"},
					// record a gets 1 and record b gets 2.
					int index = 0;
					foreach (string id in ids) {
						// The same key/value pair is built twice, once for the change description
						// and once for the update, so both describe the same field and value.
						string strLog = cardPreMakeRecordManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
						result += cardPreMakeRecordManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));

						BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
						// Advanced after each id so the next iteration reads the matching value.
						index++;
					}
					dbHelperBusinessDb.CommitTransaction();
				}
				catch (Exception ex) {
					dbHelperBusinessDb.RollbackTransaction();
					// 记录的错误日志
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
		}
		catch (Exception ex) {
			BaseExceptionManager.LogException(dbHelper, userInfo, ex);
			throw ex;
		}
		finally {
			dbHelper.Close();
		}
	} // end using dbHelper
	BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
	return result;
}
#endregion

		#region 根据编号批量更新多个属性 SetBatchPropertiesByCode(userInfo, codes, updateField, updateValues)
/// <summary>
/// 根据编号批量更新多个属性
/// </summary>
/// <param name="codes">条件 编号集合</param>
/// <param name="updateField">更新列名</param>
/// <param name="updateValues">更新列值，需要跟 编号集合 对应</param>
public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
{
    int result = 0;
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
	using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection)) {
		try {
			dbHelper.Open(UserCenterDbConnection);
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// No length check comes first here, unlike SetBatchProperties.
					dbHelperBusinessDb.BeginTransaction();
					int index = 0;
					foreach (string code in codes) {
						// Each update is addressed by its code, through a FieldCode condition
						// pair, rather than by id. If updateValues is shorter than codes,
						// updateValues[index] throws IndexOutOfRangeException and the transaction
						// is rolled back. With codes {"A","B"} and values {"1"}, the second pass
						// fails and A's update is undone.
						result += cardPreMakeRecordManager.SetProperty(new KeyValuePair<string, object>(CardPreMakeRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
						// 记录页面事件到日志
						// 设置批量属性
						BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
						index++;
					}
					// Committed only after every code has been processed.
					dbHelperBusinessDb.CommitTransaction();
				}
				catch (Exception ex) {
					dbHelperBusinessDb.RollbackTransaction();
					// 记录的错误日志
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
		}
		catch (Exception ex) {
			BaseExceptionManager.LogException(dbHelper, userInfo, ex);
			throw ex;
		}
		finally {
			dbHelper.Close();
		}
	} // end using dbHelper
	BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
	return result;
}
#endregion

		#region 获取类别列表属性01 GetProperties(userInfo, fieldName, values, targetField)
/// <summary>
/// 获取类别列表属性01
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="fieldName">条件</param>
/// <param name="values">条件值</param>
/// <param name="targetField">返回列</param>
public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
{
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	// A null values array fails at string.Join here, before the lookup.
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
    string[] propertyArray;
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// Returns the targetField value of each record whose fieldName column holds
					// one of values.
					propertyArray = cardPreMakeRecordManager.GetProperties(fieldName, values, targetField);
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return propertyArray;
}
#endregion
		#region 获取类别列表属性02 GetProperties(userInfo, whereParameters, targetField)
/// <summary>
/// 获取类别列表属性02
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="whereParameters">条件参数</param>
/// <param name="targetField">返回列</param>
public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
{
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
    string[] propertyArray;
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// Condition pairs are forwarded unchanged, and one targetField value is
					// returned per matching record.
					propertyArray = cardPreMakeRecordManager.GetProperties(whereParameters, targetField);
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return propertyArray;
}
#endregion

		#region 插入 Add(userInfo, entity, statusCode, statusMessage)
/// <summary>
/// 插入
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="entity">实体对象</param>
/// <param name="statusCode">回码标识</param>
/// <param name="statusMessage">回码标识对应的中文信息</param>
public string Add(BaseUserInfo userInfo, CardPreMakeRecordEntity entity, out string statusCode, out string statusMessage)
{
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
    // result stays empty until AddEntity returns. statusMessage is assigned only inside the
    // business block, which the compiler accepts because every failure path rethrows.
    string result = string.Empty;
	statusCode = string.Empty;
	using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
		try
		{
            dbHelper.Open(UserCenterDbConnection);
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
                try {
                    dbHelperBusinessDb.Open(BusinessDbConnection);
                    // 实体业务逻辑 DbHelper,CardPreMakeRecordEntity
                    CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// AddEntity returns the new record's id as a string. That id is logged and
					// becomes the return value.
					result = cardPreMakeRecordManager.AddEntity(entity);
                    // The status code is the name of the enum member, and GetStateMessage maps
                    // that name to its message text.
                    statusCode = StatusCode.OKAdd.ToString();
                    statusMessage = cardPreMakeRecordManager.GetStateMessage(statusCode);
                    // Logged only after the insert succeeds, so a failed insert leaves only the
                    // exception record.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
                }
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return result;
}
#endregion

		#region 更新 Update(userInfo, entity, statusCode, statusMessage)
/// <summary>
/// 更新
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="entity">实体对象</param>
/// <param name="statusCode">回码标识</param>
/// <param name="statusMessage">回码标识对应的中文信息</param>
public int Update(BaseUserInfo userInfo, CardPreMakeRecordEntity entity, out string statusCode, out string statusMessage)
{
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
    int result = 0;
    statusCode = string.Empty;
	string strUpdate = string.Empty;
	using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
		try {
            dbHelper.Open(UserCenterDbConnection);
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					// 实体业务逻辑 DbHelper,CardPreMakeRecordEntity
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// The change description is taken before UpdateEntity runs, so anything it
					// reads from the stored row predates this update.
					strUpdate = cardPreMakeRecordManager.GetUpdateLog(entity);
					// The manager's result is returned to the caller as is.
					result = cardPreMakeRecordManager.UpdateEntity(entity);
					statusCode = StatusCode.OKUpdate.ToString();
					statusMessage = cardPreMakeRecordManager.GetStateMessage(statusCode);
					// entity.Id is converted with ToString for the log text after the update has
					// already run.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strUpdate);
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return result;
}
#endregion

		#region 根据Id删除 SetDeleted(userInfo, id)
/// <summary>
/// 根据Id删除
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="id">主键</param>
public int SetDeleted(BaseUserInfo userInfo, string id)
{
    int result = 0;
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// The id and a false flag are forwarded; what the flag changes is decided by
					// the manager.
					result = cardPreMakeRecordManager.SetDeleted(id, false);
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return result;
}
#endregion

		#region 根据条件删除 SetDeleted(userInfo, parameter)
/// <summary>
/// 根据条件删除
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="parameter">条件</param>
public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
{
    int result = 0;
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	// parameter.Value.ToString() is evaluated here and again for the page event, so a null value
	// throws before any connection opens.
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// The single condition is wrapped in a one-element array so the manager's
					// array overload can be reused.
					result = cardPreMakeRecordManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return result;
}
#endregion

		#region 根据条件删除 SetDeleted(userInfo, parameters)
/// <summary>
/// 根据条件删除
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="parameters">条件参数</param>
public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
{
    int result = 0;
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// The list is forwarded with the same false flag that the id-based overload
					// passes.
					result = cardPreMakeRecordManager.SetDeleted(parameters, false);
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return result;
}
#endregion

		#region 根据编号删除 SetDeletedByCode(userInfo, code)
/// <summary>
/// 根据编号删除
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="code">编号</param>
public int SetDeletedByCode(BaseUserInfo userInfo, string code)
{
    int result = 0;
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
        try
        {
            dbHelper.Open(UserCenterDbConnection);
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// The code is wrapped as a one-element FieldCode condition array. The deletion
					// runs before the log entry, so a failed deletion is not logged as an event.
					result = cardPreMakeRecordManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(CardPreMakeRecordEntity.FieldCode, code) });
					// 记录页面事件到日志
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
				}
				catch (Exception ex) {
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return result;
}
#endregion

		#region 批量插入 BatchAdd(userInfo, entities, statusCode, statusMessage)
/// <summary>
/// 批量插入
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="entities">实体对象数组</param>
/// <param name="statusCode">回码标识</param>
/// <param name="statusMessage">回码标识对应的中文信息</param>
public string BatchAdd(BaseUserInfo userInfo, CardPreMakeRecordEntity[] entities, out string statusCode, out string statusMessage)
{
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
    string result = string.Empty;
	statusCode = string.Empty;
	using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
		try
		{
            dbHelper.Open(UserCenterDbConnection);
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
                try {
                    dbHelperBusinessDb.Open(BusinessDbConnection);
					// Begun before the manager is created, so every AddEntity call in the loop
					// runs inside this one transaction.
					dbHelperBusinessDb.BeginTransaction();
                    // 实体业务逻辑 DbHelper,CardPreMakeRecordEntity
                    CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					foreach (CardPreMakeRecordEntity entity in entities) {
						// Overwritten on each pass, so the method returns only the id of the last
						// inserted entity. Three entities return the third id; an empty array
						// returns the empty string with the OKAdd status still set.
						result = cardPreMakeRecordManager.AddEntity(entity);
						// Each insert gets its own log entry carrying the new id.
						BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
					}
					// Set once after the loop, whatever the number of entities.
					statusCode = StatusCode.OKAdd.ToString();
					statusMessage = cardPreMakeRecordManager.GetStateMessage(statusCode);
					// Committed after the status is set, so an exception from GetStateMessage also
					// rolls back every insert.
					dbHelperBusinessDb.CommitTransaction();
                }
				catch (Exception ex) {
					dbHelperBusinessDb.RollbackTransaction();
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return result;
}
#endregion

		#region 批量更新 BatchUpdate(userInfo, entities, statusCode, statusMessage)
/// <summary>
/// 批量更新
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="entities">实体对象数组</param>
/// <param name="statusCode">回码标识</param>
/// <param name="statusMessage">回码标识对应的中文信息</param>
public int BatchUpdate(BaseUserInfo userInfo, CardPreMakeRecordEntity[] entities, out string statusCode, out string statusMessage)
{
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
    int result = 0;
    statusCode = string.Empty;
	using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection))
    {
		try {
            dbHelper.Open(UserCenterDbConnection);
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					dbHelperBusinessDb.BeginTransaction();
					// 实体业务逻辑 DbHelper,CardPreMakeRecordEntity
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					foreach (CardPreMakeRecordEntity entity in entities) {
						// Taken per entity before its update, matching the order used by the
						// single Update.
						string strUpdate = cardPreMakeRecordManager.GetUpdateLog(entity);
						// Summed over all entities: two updates that each report 1 return 2.
						result += cardPreMakeRecordManager.UpdateEntity(entity);
						BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + strUpdate);
					}
					statusCode = StatusCode.OKUpdate.ToString();
					statusMessage = cardPreMakeRecordManager.GetStateMessage(statusCode);
					// All updates commit together. A failure on any entity rolls back the ones
					// already updated.
					dbHelperBusinessDb.CommitTransaction();
				}
				catch (Exception ex) {
					dbHelperBusinessDb.RollbackTransaction();
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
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
    } // end using dbHelper
    BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return result;
}
#endregion

		#region 批量删除-根据Id BatchSetDelete(userInfo, ids)
/// <summary>
/// 批量删除-根据Id
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="ids">主键数组</param>
public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
{
    int result = 0;
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	// A null ids array fails at string.Join before any connection opens.
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
	using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection)) {
		try {
			dbHelper.Open(UserCenterDbConnection);
			// 记录页面事件到日志
			BaseLogManager.Instance.Add(dbHelper,  userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
						// The transaction covers a single SetDeleted call over all the ids, so the
						// flags for the whole array are committed or rolled back together.
						dbHelperBusinessDb.BeginTransaction();
						result = cardPreMakeRecordManager.SetDeleted(ids, false);
						dbHelperBusinessDb.CommitTransaction();
				}
				catch (Exception ex) {
					dbHelperBusinessDb.RollbackTransaction();
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
		}
		catch (Exception ex) {
			BaseExceptionManager.LogException(dbHelper, userInfo, ex);
			throw ex;
		}
		finally {
			dbHelper.Close();
		}
	} // end using dbHelper
	BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return result;
}
#endregion

		#region 批量删除-根据编号 BatchSetDeleteByCodes(userInfo, codes)
/// <summary>
/// 批量删除-根据编号
/// </summary>
/// <param name="userInfo">登录用户信息</param>
/// <param name="codes">编号数组</param>
public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
{
    int result = 0;
    int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
	LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
	// Declared outside the using blocks and assigned from the code lookup inside them.
	string[] ids = null;
	using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, UserCenterDbConnection)) {
		try {
			dbHelper.Open(UserCenterDbConnection);
			using (IDbHelper dbHelperBusinessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BusinessDbConnection)) {
				try {
					dbHelperBusinessDb.Open(BusinessDbConnection);
					CardPreMakeRecordManager cardPreMakeRecordManager = new CardPreMakeRecordManager(dbHelperBusinessDb, userInfo);
					// Codes are turned into ids before the transaction begins, so the lookup runs
					// outside it. A code that matches no record contributes no id.
					ids = cardPreMakeRecordManager.GetProperties(CardPreMakeRecordEntity.FieldCode, codes, CardPreMakeRecordEntity.FieldId);
					dbHelperBusinessDb.BeginTransaction();
					// Marks every resolved id with the same false flag that BatchSetDelete passes.
					result = cardPreMakeRecordManager.SetDeleted(ids, false);
					dbHelperBusinessDb.CommitTransaction();
					// 记录页面事件到日志
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
				}
				catch (Exception ex) {
					dbHelperBusinessDb.RollbackTransaction();
					BaseExceptionManager.LogException(dbHelper, userInfo, ex);
					throw ex;
				}
				finally {
					dbHelperBusinessDb.Close();
				}
			} // end using dbHelperBusinessDb
		}
		catch (Exception ex) {
			BaseExceptionManager.LogException(dbHelper, userInfo, ex);
			throw ex;
		}
		finally {
			dbHelper.Close();
		}
	} // end using dbHelper
	BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
    return result;
}
#endregion
	}
}
