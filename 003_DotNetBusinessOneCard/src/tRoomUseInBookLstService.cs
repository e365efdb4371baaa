/*
 * Serves the tRoomUseInBookLst table as a WCF service, covering reads, paged reads, single-column
 * lookups, column updates, inserts, updates and deletion-flag changes. Every public method runs
 * the same frame: StartDebug, a text log line, a helper on the user-center database for audit and
 * exception records, and a nested helper on the business database. A per-call
 * tRoomUseInBookLstManager (or DbLogic for paging) works through the business helper; both helpers
 * are closed in finally blocks before EndDebug. Read methods write their audit entry before
 * querying, while most write methods write it after the change so it can carry the update
 * description. The batch methods and the looping 0-7-4 and 0-7-5 overloads open a
 * business-database transaction; the other writes do not.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tRoomUseInBookLstService 的摘要说明
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults=true)]
	public class tRoomUseInBookLstService : MarshalByRefObject, ItRoomUseInBookLstService, ItRoomUseInBookLstServiceAuto
	{
		/// <summary>
		/// 数据访问服务名
		/// </summary>
		private string serviceName = "tRoomUseInBookLst";
		/// <summary>
		/// Read once when the service instance is constructed. Every method opens its user-center
		/// helper against this string, and that helper carries only audit records (BaseLogManager)
		/// and exception records (BaseExceptionManager), never table data.
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
		/// <summary>
		/// Also captured at construction. Every method opens the business helper with it, and the
		/// manager or DbLogic reads and writes the tRoomUseInBookLst rows through that helper.
		/// </summary>
		private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

		/// <summary>
		/// 0-1：获取数据表
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="fieldName">字段（多个以半角逗号隔开）</param>
		/// <param name="values">条件值数组</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
			// The value returned here is handed back to EndDebug just before the return. Both
			// calls bracket the whole method, so any new early return must also call EndDebug, or
			// that call's debug record is never closed.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// userInfo.RealName and string.Join run outside every try block. A null user object,
			// or a null values array (string.Join then throws ArgumentNullException), fails at
			// this line at the latest, before any database work and without reaching
			// BaseExceptionManager.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            DataTable dataTable = new DataTable(tRoomUseInBookLstEntity.TableName);
            // Wrapped in using, so Dispose runs after the finally block's Close. Calling Close and
            // then Dispose on the same helper is the pattern every method here follows.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first because the audit entry on the next line, and any exception
                    // logged by either catch block, go through this connection.
                    dbHelper.Open(UserCenterDbConnection);
                    // The read is audited before the business query runs, so a query that later
                    // fails still leaves this audit entry behind, along with the exception
                    // records.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    // Nested inside the user-center try, so the user-center connection is still
                    // open when the inner catch logs a business-database failure.
                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            // A fresh manager is built for each call around the business helper
                            // and the caller's user object; no manager or connection is shared
                            // between calls or threads.
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // The filter is fieldName matched against the values array, which the
                            // text log above records as "fieldName in (...)". The order is fixed
                            // to FieldSortCode, unlike 0-2 and 0-3, which accept a caller's sort.
                            dataTable = manager.GetDataTable(fieldName, values, tRoomUseInBookLstEntity.FieldSortCode);
                            // The name is reset after the manager returns so that callers always
                            // receive the entity's table name. A DataTable also needs a non-empty
                            // TableName to be serialized across the service boundary.
                            dataTable.TableName = tRoomUseInBookLstEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged here and then rethrown. The outer try's catch receives the
                            // same exception and logs it again, so a business-database failure
                            // produces two exception records.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure alike, so the business connection is
                            // released before control reaches the outer finally.
                            dbHelperForBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures in opening the user-center connection, in the audit write,
                    // and the exception rethrown by the inner catch, then passes each one on to
                    // the service caller.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last because the inner catch may still
                    // need it for logging.
                    dbHelper.Close();
                }
            }

			// Reached only on success, because every catch block rethrows; a failed call never
			// reaches EndDebug.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			// On success this is the manager's table, renamed as above.
			return dataTable;
		}


		/// <summary>
		/// 0-2：获取数据表
		/// </summary>
		/// <param name="userInfo">用户对象</param>
        /// <param name="selectField">字段(如果为空返回*)</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
		{
			// Same timing bracket as 0-1; the matching EndDebug call comes just before the return.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// selectField, whereSql and sort are concatenated as given, so null values appear as
			// empty text in the log line rather than raising an error.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

			// A null or empty sort falls back to the entity's sort-code column. For example,
			// GetDataTable(user, "*", cond, "") queries with sort = FieldSortCode, while a
			// non-empty sort is passed through unchanged.
			if (string.IsNullOrEmpty(sort))
			{
                sort = tRoomUseInBookLstEntity.FieldSortCode;
			}

            // Replaced by the manager's result inside the try; because failures are rethrown, only
            // the manager's table is ever returned.
            DataTable dataTable = new DataTable(tRoomUseInBookLstEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the query, with the label "获取数据表02", so that audit entries
                    // can tell this overload apart from the other two.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // selectField and whereSql are passed to the manager exactly as
                            // received; the documented fallback of returning every column when
                            // selectField is empty is left to the manager.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as in 0-1: callers get a consistently
                            // named, serializable table.
                            dataTable.TableName = tRoomUseInBookLstEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // First of two exception records for a business-database failure; the
                            // outer catch logs the same exception again.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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
			// Reached only when the query and both Close calls succeed.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return dataTable;
		}

        /// <summary>
		/// 0-3：获取数据表
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="parameters">条件参数</param>
        /// <param name="selectField">字段(如果为空返回*)</param>
        /// <param name="sort">排序</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		{
			// Timing bracket for overload 0-3, closed by EndDebug before the return.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // ConvertUtil.ParametersToString turns the key/value list into text for the log; this
            // overload takes the condition as pairs instead of a raw where clause.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

			// Same fallback as 0-2: a null or empty sort becomes FieldSortCode.
			if (string.IsNullOrEmpty(sort))
			{
                sort = tRoomUseInBookLstEntity.FieldSortCode;
			}

            DataTable dataTable = new DataTable(tRoomUseInBookLstEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry uses the label "获取数据表03".
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // The argument order here is (selectField, parameters, sort), which
                            // differs from this method's own signature (parameters before
                            // selectField). Keep this in mind when editing either side.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            // Renamed so every GetDataTable overload returns a table named
                            // tRoomUseInBookLstEntity.TableName.
                            dataTable.TableName = tRoomUseInBookLstEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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
			// Closes the timing bracket on success.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return dataTable;
		}


		/// <summary>
		/// 0-26：按指定的记录数返回数据表
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="recordCount">返回分页后的总记录数(返回参数)</param>
		/// <param name="sort">排序</param>
		/// <param name="pageIndex">页码</param>
		/// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">字段(如果为空返回*)</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="group">合计(如果为空不作合计)</param>
		/// <returns>数据表</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
		{
			// Timing bracket for the paged read.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// Only pageIndex is written to the text log; pageSize and group are not.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" +  pageIndex);

            // Overwritten by DbLogic's result on success.
            DataTable dataTable = new DataTable(tRoomUseInBookLstEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited as "取分页数据表01" before the page is fetched.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No manager is built here: paging goes straight to DbLogic with the
                            // business helper, so userInfo does not reach the data layer for this
                            // call.
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            // DbLogic receives the table name, FieldId as the key column, the
                            // caller's sort unchanged (no FieldSortCode fallback here), the page
                            // position and the optional field, filter and group text. recordCount
                            // is assigned only by this call; because every catch block rethrows,
                            // the method can still return with the out parameter definitely
                            // assigned.
                            dataTable = DbLogic.GetDataTableByPage(dbHelperForBusiness, out recordCount, tRoomUseInBookLstEntity.TableName, tRoomUseInBookLstEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, @group);
                            // Renamed to the entity table name, matching the non-paged reads.
                            dataTable.TableName = tRoomUseInBookLstEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A paging failure is logged here and again in the outer catch;
                            // recordCount is never seen by the caller in that case, because the
                            // exception propagates.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

			// Reached only after a successful page fetch.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			// Alongside the page rows, the caller receives recordCount through the out parameter
			// set by DbLogic.
			return dataTable;

		}


		/// <summary>
		/// 0-11-1：取实体
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="id">主键</param>
		/// <returns>实体</returns>
		public tRoomUseInBookLstEntity GetEntity(BaseUserInfo userInfo, string id)
		{
			// Timing bracket for lookup by primary key.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// The Id is written to the text log before any database access.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

			// Starts as null and is replaced only by the manager's result; what comes back for an
			// Id with no row is decided by the manager.
			tRoomUseInBookLstEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited as "取实体01" before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // The manager reads one row by primary key through the business
                            // helper.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged through the user-center helper, which is
                            // still open at this point.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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
			// Skipped when the lookup throws, because the exception is rethrown past it.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

			// Returns the manager's entity unchanged; no further mapping happens here.
			return entity;
		}


		/// <summary>
		///  0-11-2:按Code取实体
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="code">编号</param>
		/// <returns>实体</returns>
		public tRoomUseInBookLstEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
			// Timing bracket for lookup by Code.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// The Code value is logged as received, so a null code appears as empty text.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

			// Only the manager's result can replace this null.
			tRoomUseInBookLstEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited as "按编号取实体" before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // The match is made on the Code column rather than the primary key;
                            // any handling of duplicate codes is left to the manager.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // Logged once here and once more by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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
			// Closes the timing bracket only on success.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

			return entity;
		}




		/// <summary>
		///  0-12-1:按Code取Id
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="code">编号</param>
		/// <returns>delegate Id</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
			// Timing bracket for the Code-to-Id lookup.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// Records the requested Code before any database access.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

			// Declared without an initializer; it is definitely assigned at the return because the
			// only assignment is inside the try and every catch rethrows.
			string Id;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the lookup with the fixed label passed
                    // here.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // Reuses the generic single-value lookup: condition Code = code,
                            // target column FieldId. For example, code "A01" asks the manager for
                            // the Id column of the row whose Code is "A01".
                            Id = manager.GetProperty(new KeyValuePair<string, object>(tRoomUseInBookLstEntity.FieldCode, code), tRoomUseInBookLstEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // Logged here and rethrown to the outer catch, which logs it again.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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
			// Reached only when the lookup succeeds.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

			return Id;
		}

		 /// <summary>
		/// 0-12-2:按Code取Name
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="code">编号</param>
		/// <returns>ds name</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
		{
			// Timing bracket for the Code-to-Name lookup.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// The requested Code is written to the text log first.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

			// Definitely assigned at the return for the same reason as the Id lookup: every catch
			// block rethrows.
			string Name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the lookup with the label passed here.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // Same lookup pattern as GetIdByCode, but the target column is
                            // FieldName: condition Code = code, result taken from the Name column.
                            Name = manager.GetProperty(new KeyValuePair<string, object>(tRoomUseInBookLstEntity.FieldCode, code), tRoomUseInBookLstEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // The first exception record; the outer catch writes a second one.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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
			// Skipped on failure.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

			return Name;
		}



		 /// <summary>
		/// 0-13-2:按Id取Name
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="Id">delegate Id</param>
		/// <returns>ds name</returns>
		public string GetNameById(BaseUserInfo userInfo, string Id)
		{
			// Timing bracket for the Id-to-Name lookup.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// The Id parameter is logged as received.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

			// Assigned only by the manager call inside the try.
			string Name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the lookup as "按Id取Name".
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // Here the condition column is FieldId and the target is FieldName,
                            // the reverse direction of GetIdByCode.
                            Name = manager.GetProperty(new KeyValuePair<string, object>(tRoomUseInBookLstEntity.FieldId, Id), tRoomUseInBookLstEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown; the outer catch logs again.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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
			// Reached only on a successful lookup.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

			return Name;
		}




		/// <summary>
		/// 0-6-1：取列属性值
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="id">主键ID</param>
		/// <param name="targetField">目标列</param>
		/// <returns>指定列的属性值</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			// Timing bracket for the single-column read by Id.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// Both the Id and the requested column are recorded.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

			// Definitely assigned at the return because all failure paths throw.
			string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the read as "获取属性01".
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // Builds the condition FieldId = id and lets the caller choose any
                            // target column by name; targetField is passed through as given.
                            property = manager.GetProperty(new KeyValuePair<string, object>(tRoomUseInBookLstEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            // First exception record for a business-database failure.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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
			// Closes the timing bracket on success.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

			return property;
		}


		/// <summary>
		/// 0-6-2：取列属性值
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="parameter">条件参数</param>
		/// <param name="targetField">目标列</param>
		/// <returns>指定列的属性值</returns>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			// Timing bracket for the single-column read by an arbitrary condition.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// parameter.Value.ToString() runs outside the try blocks, so a pair whose Value is
			// null throws NullReferenceException here, before any database work or exception
			// logging.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

			// Assigned only by the manager call.
			string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited as "获取属性02" before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // The caller's key/value pair is the whole condition; the manager
                            // picks the value of targetField for it.
                            property = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown, then logged again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

			// Reached only when the read succeeds.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

			return property;
		}


		/// <summary>
		/// 0-6-3：取列属性值
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="parameters">条件参数</param>
		/// <param name="targetField">目标列</param>
		/// <returns>指定列的属性值</returns>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			// Timing bracket for the read with several conditions.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The condition list is turned into text by ConvertUtil for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

			// Definitely assigned at the return because every catch rethrows.
			string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited as "获取属性03" before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // The whole condition list goes to the manager, which returns one
                            // value of targetField.
                            property = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // First of the two exception records.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

			// Skipped on failure.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

			return property;
		}


		/// <summary>
		/// 0-7-1：设置属性值
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="id">主键ID</param>
        /// <param name="parameters">更新参数</param>
		/// <returns>受影响的行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
			// Timing bracket for the update by Id.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The new column values are logged before anything is changed.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

			// Stays 0 unless the manager's update returns.
			int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written here: write methods audit after the change, so the
                    // entry can include the update description.
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // Produced before SetProperty runs, so any row values it reads are
                            // still the pre-update ones; swapping the two calls would describe the
                            // row after the change.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // The manager's affected-row count becomes the result. No transaction
                            // is opened, because this is a single update by Id.
                            result = manager.SetProperty(id, parameters);
                            // Written only after the update returns, so a failed update leaves
                            // exception records but no audit entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Logged here and rethrown; the outer catch logs it again.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

			// Reached only on success.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}


        /// <summary>
        /// 0-7-2：设置属性值
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>受影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Timing bracket for the update by a single condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // Both the condition pair and the new values are turned into text for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Stays 0 unless the update returns.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit before the change; the entry comes after the update.
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // The condition is resolved to a single Id through GetProperty, and
                            // only that Id is updated. 0-7-3 instead updates every Id returned by
                            // GetProperties.
                            string id = manager.GetProperty(whereParameter, tRoomUseInBookLstEntity.FieldId);
                            // The update description is taken before the change, using the
                            // resolved Id.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // Updates by the resolved Id, so the change is applied through the
                            // same Id-based path as 0-7-1.
                            result = manager.SetProperty(id, parameters);
                            // The audit entry records the resolved Id, not the original condition.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // First exception record; the outer catch logs it again.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

            // Closes the timing bracket on success.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 0-7-3：设置属性值
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>受影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Timing bracket for the update by a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // Conditions and new values are both logged as text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Accumulates the counts from every per-Id update.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit before the loop; each Id gets its own entry after its update.
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // Every Id matching the condition list is fetched first, then updated
                            // one at a time. Unlike 0-7-4 and 0-7-5, no BeginTransaction precedes
                            // this loop.
                            string[] ids = manager.GetProperties(whereParameters, tRoomUseInBookLstEntity.FieldId);
                            // Each Id is handled fully (description, update, audit) before the
                            // next one. For example, ids {"a","b"} each changing one row give
                            // result 2 and two audit entries.
                            foreach (string id in ids)
                            {
                                // The description is taken for this Id before its update.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Adds this Id's affected-row count to the running total.
                                result += manager.SetProperty(id, parameters);
                                // One audit entry per updated Id, written only after that Id's
                                // update returns.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown; any Ids updated before the failure are not
                            // revisited here.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

            // Reached only when every Id was updated.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }



		/// <summary>
		/// 0-7-4：设置属性值
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="name">字段名称</param>
		/// <param name="values">字段值数组</param>
		/// <param name="parameter">属性字典(字段名称、字段值)</param>
		/// <returns> 受影响的行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
			// Timing bracket for the update of every row whose named field matches one of the
			// values.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// string.Join on values runs before the try blocks, so a null values array throws
			// ArgumentNullException before any work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

			// Summed across every matched Id.
			int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Audit entries come after each row's update, inside the loop.
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            // Started before the manager is built. The manager works through this
                            // same helper, so the Id lookup and every update below go through the
                            // helper that holds the transaction.
                            dbHelperForBusiness.BeginTransaction();
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // Resolves the field/value condition to the primary keys of all
                            // matching rows.
                            string[] ids = manager.GetProperties(name, values, tRoomUseInBookLstEntity.FieldId);
                            // Each matched Id is updated with the same single key/value pair.
                            foreach (string id in ids)
                            {
                                // The description is taken per Id before that Id's update.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // Adds each Id's affected-row count to the total.
                                result += manager.SetProperty(id, parameter);
                                // The audit entry goes through the user-center helper, which is
                                // outside the business transaction, so a later rollback does not
                                // remove entries already written.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits only after every Id has been updated; any exception in the
                            // loop skips this and reaches the rollback.
                            dbHelperForBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the business-database updates made so far in this call,
                            // before logging and rethrowing.
                            dbHelperForBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

			// Reached only after a successful commit.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}


        /// <summary>
        /// 0-7-5：设置属性值
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="name">字段名称</param>
        /// <param name="values">字段值数组</param>
        /// <param name="parameters">属性字典(字段名称、字段值)</param>
        /// <returns> 受影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Timing bracket for the update with several new values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // A null values array fails in string.Join here, before the try blocks.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");




            // Summed across the updated Ids.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            // Started before the manager is built so the lookup and all updates go
                            // through the transactional helper.
                            dbHelperForBusiness.BeginTransaction();
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // Filled by one of the two branches below.
                            string[] ids = null;
                            // A name equal to "id" in any letter case skips the lookup and treats
                            // the values as Ids. For example, name "ID" with values {5, "x"} gives
                            // ids {"5", "x"}, while a null entry becomes a null Id. Any other name
                            // is resolved through GetProperties. A null name throws at ToLower,
                            // inside the try, so the transaction is rolled back.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, tRoomUseInBookLstEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // The same parameters list is applied to each Id in turn.
                            foreach (string id in ids)
                            {
                                // Each description is taken before its own update.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Adds this Id's affected-row count to the total.
                                result += manager.SetProperty(id, parameters);
                                // One audit entry per Id, written outside the business
                                // transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Reached only when every Id was updated.
                            dbHelperForBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the whole batch on the first failure, then logs and
                            // rethrows.
                            dbHelperForBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

            // Skipped if the batch failed.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

		/// <summary>
		/// 0-7-6：批量更新w属性值
		/// </summary>
		/// <param name="userInfo">用户对象</param>
        /// <param name="ids">目标列ID</param>
        /// <param name="updateField">字段名称</param>
        /// <param name="updateValues">字段新值</param>
		/// <returns>受影响的记录数</returns>
		public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
		{
			// Timing bracket for the positional batch update.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// Both arrays are joined for the log outside the try blocks, so a null ids or
			// updateValues array fails here with ArgumentNullException.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

			// Summed across all updated Ids.
			int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A start-of-batch audit entry is written before the length check, so even a
                    // rejected batch leaves this entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);

                            // ids and updateValues are paired by position and must have the same
                            // length. For example, ids {"1","2"} with updateValues {"x"} (2
                            // against 1) is rejected here before any row changes.
                            if (!(ids.Length == updateValues.Length))
                            {
                                // This exception is logged right away, then again by the inner
                                // catch and once more by the outer catch, giving three exception
                                // records.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }

                            // Begun only after the length check passes, so a rejected batch never
                            // opens a transaction.
                            dbHelperForBusiness.BeginTransaction();
                            // Index into updateValues, kept in step with the foreach over ids.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Pairs ids[i] with updateValues[i] for updateField. For example,
                                // ids {"1","2"} with values {"a","b"} sets row 1 to "a" and row 2
                                // to "b".
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Each pair updates a single column on a single Id; the counts are
                                // summed.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The per-Id audit entry carries the description taken before the
                                // update.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Advanced after each Id so the next Id takes the next value.
                                i++;
                            }
                            // Commits the whole batch at once after every pair has been applied.
                            dbHelperForBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all pairs applied so far in this call, then logs and
                            // rethrows.
                            dbHelperForBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

			// Reached only after the commit.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}



        /// <summary>
        /// 0-7-7：按编号批量设置属性
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="codes">目标列ID</param>
        /// <param name="updateField">目标列</param>
        /// <param name="updateValues">值</param>
        /// <returns>受影响的记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Timing bracket for the batch update by Code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The codes and values are joined for the log outside the try blocks, so a null array
            // fails here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）"); ;


            // Summed across all codes.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // There is no start-of-batch audit entry here, unlike SetBatchProperties.
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);

                            // Begun before the loop, so every per-code update goes through the
                            // transactional helper.
                            dbHelperForBusiness.BeginTransaction();
                            // Index into updateValues, kept in step with codes. There is no length
                            // check: if updateValues is shorter than codes, updateValues[i] throws
                            // IndexOutOfRangeException, which rolls back the batch.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates by the Code condition directly, without resolving an Id
                                // or taking an update description first. The manager returns an
                                // affected-row count, which is added to the total.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tRoomUseInBookLstEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text holds the code, field and new value instead of a
                                // manager-built description.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Moves to the next value for the next code.
                                i++;
                            }
                            // Commits after every code has been updated.
                            dbHelperForBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every code already updated in this call before logging and
                            // rethrowing.
                            dbHelperForBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

            // Skipped when the batch fails.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }



		/// <summary>
		/// 0-8-1 :取列属性值数组
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="fieldName">条件字段</param>
		/// <param name="values">条件值数组</param>
		/// <param name="targetField">目标列</param>
		/// <returns>列值数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			// Timing bracket for the multi-value read by field and values.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// A null values array fails in string.Join here, outside the try blocks.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

			// Definitely assigned at the return because every catch rethrows.
			string[] properties;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited as "取多属性01" before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // Returns targetField for every row whose fieldName matches one of the
                            // values. The Id-resolving write methods above use the same manager
                            // call with FieldId as the target.
                            properties = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // First of two exception records.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

			// Reached only on success.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

			return properties;
		}



        /// <summary>
        /// 0-8-2 :取列属性值数组
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Timing bracket for the multi-value read by condition list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The condition list is written to the text log through ConvertUtil.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            // Assigned only by the manager call.
            string[] properties;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited as "取多属性02" before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // Uses the same manager call that 0-7-3 uses to collect Ids, but with
                            // a caller-chosen target column.
                            properties = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

            // Closes the timing bracket on success.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return properties;
        }


		/// <summary>
		/// 1-1:新增
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="entity">实体</param>
		///  <param name="statusCode">状态</param>
		/// <returns>主键</returns>
		public string Add(BaseUserInfo userInfo, tRoomUseInBookLstEntity entity, out string statusCode, out string statusMessage)
		{
			// Timing bracket for the single insert.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

			// The key returned by AddEntity replaces this empty string.
			string result = string.Empty;
			// Starts empty; the success code is set only after the insert returns. statusMessage
			// has no initial value and is assigned only on success, which compiles because every
			// catch rethrows.
			statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // The manager inserts the entity and returns its primary key, which
                            // this method returns unchanged.
                            result = manager.AddEntity(entity);
                            // Set only after a successful insert, so callers never receive OKAdd
                            // together with a thrown exception.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text for the status code comes from the manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry records the new key and is written only after the
                            // insert succeeds.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown; the out values are not delivered to the caller
                            // on this path.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

			// Reached only after a successful insert.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 1-1:修改
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="entity">实体</param>
///  <param name="statusCode">状态</param>
		/// <returns>影响行数</returns>
		public int Update(BaseUserInfo userInfo, tRoomUseInBookLstEntity entity, out string statusCode, out string statusMessage)
		{
			// Timing bracket for the single-entity update.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
			// Holds the affected-row count from UpdateEntity.
			int result = 0;
			statusCode = string.Empty;
			// Declared outside the try and filled just before the update.
			string updateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // Built from the entity before UpdateEntity runs, so any stored values
                            // it compares against are still the old ones.
                            updateLog = manager.GetUpdateLog(entity);
                            // The manager writes the entity and returns the affected-row count.
                            result = manager.UpdateEntity(entity);
                            // Set only after UpdateEntity returns.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit text combines entity.Id with the description taken before
                            // the update.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Logged here, then again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

			// Reached only on success.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 2--1:根据id置删除状态
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="id">主键</param>
		/// <returns></returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			// Timing bracket for setting the deletion flag by Id.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// The Id is logged before any work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

			int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the write methods above, this audit entry is written before the
                    // change, so it exists even if the manager call fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // Passes false as the second argument, as the list-based overload and
                            // BatchSetDelete also do; the manager decides what the flag changes.
                            // The affected-row count is returned.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown to the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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
			// Skipped on failure.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

			return result;
		}


        /// <summary>
        /// 2-2:根据条件置删除状态
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>受影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Timing bracket for setting the deletion flag by a single condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() runs outside the try blocks, so a null Value throws
            // NullReferenceException before any logging or database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the change; this line repeats the Value.ToString() call.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // The single pair is wrapped in a one-element array to reach the
                            // manager's array overload; no false argument is passed here.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            // First of two exception records.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

            // Reached only when the manager call returns.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }



        /// <summary>
        /// 2-3:根据条件置删除状态
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="parameters">条件参数</param>
        /// <returns>受影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Timing bracket for setting the deletion flag by a condition list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The list is converted to text once for the text log here and again for the audit
            // entry below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the change, with the condition list as its detail.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // The whole condition list is passed with false. No transaction is
                            // opened, because this is a single manager call.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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
           
            // Closes the timing bracket on success.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }


		/// <summary>
		/// 2-3:根据编号置删除状态
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="code">编号</param>
		/// <returns></returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			// Timing bracket for setting the deletion flag by Code.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// The Code is logged before any work.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

			int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // Builds a one-element condition array Code = code and uses the same
                            // manager overload as the single-condition SetDeleted.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRoomUseInBookLstEntity.FieldCode, code) });
                            // Unlike SetDeleted by Id, this audit entry is written after the
                            // change and records the code.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

			// Reached only on success.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;
		}


        /// <summary>
        /// 2-5-1:多记录新增
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="entities">实体数组</param>
        /// <returns>主键ID</returns>
        public string BatchAdd(BaseUserInfo userInfo, tRoomUseInBookLstEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Timing bracket for the batch insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten for every entity, so the method returns the key of the last entity
            // inserted. For example, three entities return the third entity's key; an empty array
            // leaves string.Empty.
            string result = string.Empty;
            // Stays empty unless the whole loop finishes.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            // Begun before the manager is built so every insert goes through the
                            // transactional helper.
                            dbHelperForBusiness.BeginTransaction();
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // A null entities array throws inside the try, which triggers the
                            // rollback.
                            foreach (tRoomUseInBookLstEntity entity in entities)
                            {
                                // Each insert returns its own key; earlier keys are only kept in
                                // the audit entries.
                                result = manager.AddEntity(entity);
                                // One audit entry per inserted entity, carrying its key, written
                                // outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Set after the loop. With an empty array this still reports OKAdd and
                            // commits an empty transaction.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits all inserts together after the status has been set.
                            dbHelperForBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert made in this call, but the audit entries already
                            // written stay.
                            dbHelperForBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

            // Reached only after the commit.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 2-5-2:多记录更新
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="entities">实体数组</param>
        /// <returns>返回影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tRoomUseInBookLstEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Timing bracket for the batch update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Sums the affected-row counts from every UpdateEntity call.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            // Begun before the manager is built so every update goes through the
                            // transactional helper.
                            dbHelperForBusiness.BeginTransaction();
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            foreach (tRoomUseInBookLstEntity entity in entities)
                            {

                                // Each entity's description is taken before that entity is
                                // written.
                                string updateLog = manager.GetUpdateLog(entity);
                                // Adds this entity's affected-row count; for example, three
                                // entities that each match one row give 3.
                                result += manager.UpdateEntity(entity);
                                // The per-entity audit entry combines the Id with its pre-update
                                // description.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // Set only once every entity has been updated.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits the batch after the status values are set.
                            dbHelperForBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all entity updates from this call before logging and
                            // rethrowing.
                            dbHelperForBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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

            // Skipped on failure.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

		/// <summary>
		/// 2-5-3:批量置删除状态
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="ids">主键字符串数组</param>
		/// <returns></returns>
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
			// Timing bracket for setting the deletion flag on several Ids.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// A null ids array fails in string.Join here, outside the try blocks.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the change with every Id listed.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);

                            // The transaction covers the single manager call, so the Ids are
                            // flagged together or not at all at the business-database level.
                            dbHelperForBusiness.BeginTransaction();
                            // The whole Id array is passed at once with false; the returned count
                            // is the result.
                            result = manager.SetDeleted(ids, false);
                            dbHelperForBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the flag change before logging and rethrowing.
                            dbHelperForBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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
			// Reached only after a successful commit.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;

		}

		/// <summary>
		/// 2-5-4:批量置删除状态
		/// </summary>
		/// <param name="userInfo">用户对象</param>
		/// <param name="codes">编号字符串数组</param>
		/// <returns></returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			// Timing bracket for setting the deletion flag by several Codes.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

			// A null codes array fails in string.Join here.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

			int result = 0;
			// Declared outside the helpers so the resolved Ids can be used for the audit entry.
			string[] ids = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperForBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperForBusiness.Open(BusinessDbConnection);
                            tRoomUseInBookLstManager manager = new tRoomUseInBookLstManager(dbHelperForBusiness, userInfo);
                            // Codes are resolved to Ids before the transaction begins, so the
                            // lookup itself runs outside it.
                            ids = manager.GetProperties(tRoomUseInBookLstEntity.FieldCode, codes, tRoomUseInBookLstEntity.FieldId);
                            dbHelperForBusiness.BeginTransaction();
                            // The resolved Ids are flagged in one call with false.
                            result = manager.SetDeleted(ids, false);
                            // Committed before the audit entry is written.
                            dbHelperForBusiness.CommitTransaction();
                            // Audited after the commit, listing the resolved Ids rather than the
                            // codes the caller sent.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the flag change when the update or commit fails, then
                            // logs and rethrows.
                            dbHelperForBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperForBusiness.Close();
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
			// Reached only when the lookup, update and commit all succeeded.
			BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
			return result;

		}
    }
}
