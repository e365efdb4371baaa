/*
 * Exposes create, read, update and mark-deleted operations on TicketBZInEquip records as a WCF
 * service, where each public method is a self-contained call that opens its own connections and
 * closes them before returning. Every method follows the same path: start a debug timer, write a
 * text log line, open the user-center database (used only for audit entries and exception
 * records), open the business database nested inside it, then hand the real work to a
 * TicketBZInEquipManager built on the business helper, or to DbLogic for paging, and finally stop
 * the timer. Most multi-row write methods run their loop inside a business-database transaction,
 * while their audit entries go through the separate user-center helper. Calls share no state
 * beyond the three fields set when the instance is created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// The ServiceBehavior setting makes WCF include the details of an unhandled exception in the
    /// fault returned to the client, so the exceptions rethrown below reach callers with their
    /// messages. Deriving from MarshalByRefObject lets an instance be used by reference across
    /// application domain boundaries, in addition to being reached through the two service
    /// interfaces it implements.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class TicketBZInEquipService : MarshalByRefObject, ITicketBZInEquipService, ITicketBZInEquipServiceAuto
	{
        /// <summary>
        /// Service label passed to BaseLogManager.Instance.Add and embedded in every text log line,
        /// so audit entries written by this class can be told apart from those of other services.
        /// </summary>
        private string serviceName = "TicketBZInEquip";
        
		/// <summary>
		/// Both connection strings are copied from BaseSystemInfo once, when the instance is
		/// constructed, so a later change to BaseSystemInfo does not reach an instance that already
		/// exists. This one opens the user-center database, which every method here uses only to
		/// write audit entries and exception logs.
		/// </summary>
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database that holds the TicketBZInEquip data; each
        /// method opens it on a second helper nested inside the user-center one.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        
		#region GetDataTable... 获取DataTable
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段取值数组</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns all rows whose fieldName column matches one of values, ordered by
            // FieldSortCode. The int returned by StartDebug is handed back to EndDebug at the end
            // to time the call; EndDebug is reached only on success, because every catch below
            // rethrows.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			// userInfo must be non-null and values must be a non-null array, because RealName is
			// read and string.Join is called here before any database work, so a null throws
			// before either connection is opened. Example: fieldName "Code" with values
			// {"A1","B2"} is logged as Code in (A1,B2).
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            
			// The empty table named after the entity is only a placeholder; it is replaced by the
			// manager's result before any return, and any failure rethrows instead of returning
			// it.
			DataTable result = new DataTable(TicketBZInEquipEntity.TableName);
            // The user-center helper is opened first and stays open around the business call so
            // that both the audit entry and any exception can be written to it; the using block
            // disposes it even when an exception escapes.
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    // For reads the audit entry is written before the business query runs, so the
                    // request is recorded even when the query later fails.
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    // A second helper is created for the business database type, which is
                    // configured separately from the user-center type; only this helper is given
                    // to the manager.
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // A new manager is built for each call on the freshly opened helper
                            // and the caller's userInfo; nothing is cached between calls.
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            // The manager filters on fieldName in values and sorts by the entity's
                            // sort-code column; the order is fixed in this overload, unlike the
                            // two overloads below that accept a sort.
                            result = manager.GetDataTable(fieldName, values, TicketBZInEquipEntity.FieldSortCode);
                            // The table name is reset after the query so the returned DataTable
                            // always carries the entity's table name, whatever name the manager
                            // gave it; a DataTable needs a non-empty name to be serialised across
                            // the service boundary.
                            result.TableName = TicketBZInEquipEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Failures in the business part are written to the exception log
                            // through the still-open user-center connection and then thrown on to
                            // the caller.
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection whether the
                            // query succeeded or failed, before the outer finally closes the
                            // user-center connection.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch covers a failure to open the user-center connection or to write
                    // the audit entry, and it also receives whatever the inner catch rethrows,
                    // which then passes through LogException again before leaving the method.
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, after the business one, since the
                    // inner catch may still need it for exception logging.
                    userCenterHelper.Close();
                }
            }
            
			// Timing ends with the value StartDebug returned; this line is skipped whenever an
			// exception leaves the method.
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
		
		/// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">条件子句（a.name='abc' and a.value>5）</param>
        /// <param name="sort">排序(a.name asc,a.value desc)</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Returns the selected columns of the rows matching a raw SQL condition, using the
            // same two-connection pattern as the first overload. All three strings are optional;
            // null selectField and whereSql go to the manager unchanged, and only sort receives a
            // default.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
			// whereSql and sort are SQL fragments in the form shown in the parameter docs and are
			// passed to the manager as text; this line only records them.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            
			// A null or empty sort falls back to the entity's sort-code column, so a call that
			// supplies only userInfo still sends FieldSortCode as the ordering.
			if (string.IsNullOrEmpty(sort))
            {
                sort = TicketBZInEquipEntity.FieldSortCode;
            }
			DataTable result = new DataTable(TicketBZInEquipEntity.TableName);
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            // The manager builds its query from these three pieces; when the
                            // caller gave no sort, it receives the default set above.
                            result = manager.GetDataTable(selectField, whereSql, sort);
                            // Same renaming as in the first overload, so every GetDataTable
                            // variant returns a table named TicketBZInEquipEntity.TableName.
                            result.TableName = TicketBZInEquipEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
		
		/// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="selectField">返回列</param>
        /// <param name="sort">排序(FieldSort)</param>
        /// <param name="parameters">参数对</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Works like the second overload except that the condition arrives as column/value
            // pairs instead of raw SQL, and the list of pairs is passed to the manager as it
            // stands.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			// ConvertUtil.ParametersToString turns the pairs into text for this log line only; the
			// pairs themselves reach the manager unchanged.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            
			// A null or empty sort gets the same FieldSortCode default as in the second overload.
			if (string.IsNullOrEmpty(sort))
            {
                sort = TicketBZInEquipEntity.FieldSortCode;
            }
			DataTable result = new DataTable(TicketBZInEquipEntity.TableName);
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            // The manager takes its arguments in a different order from this
                            // method's signature: selectField first, then the pairs, then the
                            // sort.
                            result = manager.GetDataTable(selectField, parameters, sort);
                            result.TableName = TicketBZInEquipEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }		
		#endregion

		#region GetDataTableByPage... 获取分页数据表

        /// <summary>
        /// 获取分页数据表01
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="recordCount">记录总条数</param>
        /// <param name="sort">排序(a.value asc,a.name desc)</param>
        /// <param name="pageIndex">页码（从0开始）</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">条件子句（a.name='abc' and a.value>5）</param>
        /// <param name="group">分组</param>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount,
            string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group= null)
        {
            // Returns one page of rows and, through recordCount, the total count of matching rows.
            // Unlike the other reads it builds no TicketBZInEquipManager; it calls
            // DbLogic.GetDataTableByPage directly with the table name and the Id column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			// As documented, page numbers start at 0, so pageIndex 0 with pageSize 20 refers to
			// the first page of up to twenty rows.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" +
                "取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            
			DataTable result = new DataTable(TicketBZInEquipEntity.TableName);
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // sort gets no default here, unlike GetDataTable02 and 03; whatever
                            // the caller passes goes straight to DbLogic, as do selectField,
                            // whereSql and group, with FieldId handed over alongside the table
                            // name. recordCount is assigned by this call, and because every catch
                            // rethrows, the method returns only after it has been set.
                            result = DbLogic.GetDataTableByPage(helper, out recordCount, TicketBZInEquipEntity.TableName,
                                TicketBZInEquipEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed for the same reason as in the GetDataTable overloads.
                            result.TableName = TicketBZInEquipEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
		#endregion

		#region GetEntity... 获取实体
		/// <summary>
        /// 获取实体01
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="id">对象标识</param>
        /// <returns>对象实体</returns>
        public TicketBZInEquipEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by id through the manager; result starts as null and is replaced
            // only by what manager.GetEntity returns.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            
			TicketBZInEquipEntity result = null;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    // As with the other reads, the audit entry precedes the lookup.
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            // The manager's return value is passed back as it is; this method adds
                            // no check of its own for a missing row.
                            result = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按照编码获取实体
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="code">编码</param>
        /// <returns>对象实体</returns>
        public TicketBZInEquipEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Follows the same flow as GetEntity, but the row is looked up by its code through
            // manager.GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            
			TicketBZInEquipEntity result = null;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            // Whatever the manager returns for this code, including any result for
                            // an unknown code, is returned unchanged.
                            result = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }		
		#endregion
		 
		#region GetProperty... 获取属性
        /// <summary>
        /// 根据编码获取Id
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="code">编码</param>
        /// <returns>对象标识</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Turns a code into its Id by asking the manager for a single property: the condition
            // is the code column equal to code, and the column read back is FieldId.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
			
			// result is declared without a value; the compiler accepts this because the only path
			// that skips the assignment ends in a rethrow.
			string result;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            // Example: code "X01" becomes the pair (FieldCode, "X01"), and the
                            // manager returns the FieldId value of the matching row as a string.
                            result = manager.GetProperty(
                                            new KeyValuePair<string, object>(TicketBZInEquipEntity.FieldCode, code),
                                            TicketBZInEquipEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据编码获取名称
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="code">编码</param>
        /// <returns>对象名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup as GetIdByCode, except that the column read back is FieldName instead of
            // FieldId.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            
			string result;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            // The condition pair is built on the code column and the target is the
                            // name column.
                            result = manager.GetProperty(
                                            new KeyValuePair<string, object>(TicketBZInEquipEntity.FieldCode, code),
                                            TicketBZInEquipEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据标识Id获取名称
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="Id">Id</param>
        /// <returns>对象名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Mirror of GetNameByCode: the condition column is FieldId and the column read back is
            // FieldName.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            
			string result;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            // The pair (FieldId, Id) selects the row, and FieldName is the column
                            // returned.
                            result = manager.GetProperty(
                                            new KeyValuePair<string, object>(TicketBZInEquipEntity.FieldId, Id),
                                            TicketBZInEquipEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

		/// <summary>
		/// 获取属性01
		/// </summary>
		/// <param name="userInfo">操作员</param>
		/// <param name="id">标识Id</param>
		/// <param name="targetField">返回的列名</param>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
			// Reads any single column, named by targetField, of the row with the given id;
			// GetNameById is this method with targetField fixed to FieldName.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
			// targetField is passed to the manager exactly as the caller wrote it.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
			
			string result;
			using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
							// The id is wrapped in a FieldId pair so the same manager GetProperty
							// used by the code-based lookups can serve here.
							result = manager.GetProperty(new KeyValuePair<string, object>(TicketBZInEquipEntity.FieldId, id), targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}		

		/// <summary>
		/// 获取属性02
		/// </summary>
		/// <param name="userInfo">操作员</param>
		/// <param name="parameter">条件参数对</param>
		/// <param name="targetField">返回的列名</param>
		public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
		{
			// Like GetProperty01, but the row is selected by an arbitrary column/value pair
			// instead of by id.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
			// parameter.Value must be non-null, because ToString is called on it for this log line
			// before any connection is opened; a null value throws NullReferenceException here.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			
			string result;
			using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
							// The caller's pair goes to the manager unchanged.
							result = manager.GetProperty(parameter, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}

		/// <summary>
		/// 获取属性03
		/// </summary>
		/// <param name="userInfo">操作员</param>
		/// <param name="parameters">条件参数对</param>
		/// <param name="targetField">返回的列名</param>
		public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
		{
			// Like GetProperty02 with a list of pairs as the condition; the list is logged through
			// ParametersToString and handed to the manager as it stands.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			
			string result; 
			using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
							result = manager.GetProperty(parameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion

		#region SetProperty... 设置属性,SetBatchProperties...批量设置属性
		/// <summary>
		/// 根据标识Id设置某一属性的值
		/// </summary>
		/// <param name="userInfo">操作员</param>
		/// <param name="id">标识Id</param>
		/// <param name="parameters">列值对</param>		
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Applies the given column/value pairs to the row with this id and returns the count
            // the manager reports. Unlike the reads, nothing is written to the audit log at the
            // start; the single audit entry is written after the update and carries a description
            // of the change.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            
			// result keeps 0 only until the manager returns; on failure the method throws instead
			// of returning it.
			int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened before the business one even though
                    // nothing is written to it until after the update, because both the audit
                    // entry and the exception log go through it.
                    userCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);

                            // The update log is obtained before SetProperty runs, so any reading
                            // of the stored row it does sees the values from before this call;
                            // moving it after the write would have it read the already-updated
                            // row.
                            string detailContent = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);

                            // The audit entry is written only after a successful update, so if
                            // SetProperty throws, only the exception log records the attempt.
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(),
                                "更新 (Id:" + id + ")：" + detailContent);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

		/// <summary>
		/// 根据条件设置某一属性的值
		/// </summary>
		/// <param name="userInfo">操作员</param>
		/// <param name="whereParameter">查询条件对</param>
		/// <param name="parameters">更新列值对</param>		
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
            // Updates the row found by one condition pair. The pair is first resolved to a single
            // id with GetProperty, then the same log-then-update sequence as in SetProperty01 runs
            // for that id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
			// ConvertUtil.ParametersToString is called here with a single pair as well as with the
			// list of updates, to log both the condition and the new values.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            
			int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);

                            // GetProperty returns one value, so only one row is updated even if
                            // several rows match the condition; SetProperty03 is the variant that
                            // walks every match. The id obtained here is used as is for both the
                            // log and the update.
                            string id = manager.GetProperty(whereParameter, TicketBZInEquipEntity.FieldId);
                            string detailContent = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);

                            // The audit text names the resolved id rather than the original
                            // condition.
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(),
                                "更新(Id:" + id + ")：" + detailContent);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
		}

		/// <summary>
		/// 根据条件设置某一属性的值
		/// </summary>
		/// <param name="userInfo">操作员</param>
		/// <param name="whereParameters">查询条件对</param>
		/// <param name="parameters">更新列值对</param>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching a list of condition pairs. All matching ids are resolved
            // first, then each is updated and audited in turn; no transaction is opened, so each
            // update stands on its own and an exception part-way leaves the earlier rows changed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
         
			int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);

                            // GetProperties returns the FieldId value of each row matching the
                            // condition, so the loop below may run zero, one or many times; with
                            // no match the method returns 0.
                            string[] ids = manager.GetProperties(whereParameters, TicketBZInEquipEntity.FieldId);
                            // For each id the update log is obtained before the write, as in
                            // SetProperty01, and one audit entry is written per row.
                            foreach (string id in ids)
                            {
                                string detailContent = manager.GetUpdateLog(id, parameters);
                                // result accumulates the count reported for each id. Example: two
                                // matching ids whose updates each report 1 give a result of 2.
                                result += manager.SetProperty(id, parameters);

                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + detailContent);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }	

        /// <summary>
        /// 根据条件设置某一属性的值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="name">字段名</param>
        /// <param name="values">值数组</param>
        /// <param name="parameter">列值对</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column/value pair on every row whose column name holds any of values. The
            // id lookup and all updates run inside one business-database transaction that is
            // committed only after the last row.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// values must be non-null for string.Join; the condition is logged as name:v1,v2.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
           
			int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // Beginning the transaction right after opening places the id lookup
                            // below inside it, as well as every update.
                            helper.BeginTransaction();
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            // The matching ids are resolved first; the updates are then made by
                            // id, not by the original condition.
                            string[] ids = manager.GetProperties(name, values, TicketBZInEquipEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // This overload uses the single-pair forms of GetUpdateLog and
                                // SetProperty.
                                string detailContent = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);

                                // Audit entries go through the user-center helper, a separate
                                // connection that is not part of the business transaction, so
                                // entries written for earlier rows remain even if a later row
                                // fails and the business changes are rolled back.
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + detailContent);
                            }
                            // The commit comes only after every id has been updated; a failure on
                            // any id skips it and lands in the catch.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolling back undoes all updates made in this call before the
                            // exception is logged and rethrown.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置某一属性的值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="name">字段名</param>
        /// <param name="values">值数组</param>
        /// <param name="parameters">列值对</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same as SetProperty04, but applies a list of column/value pairs, and when the
            // condition column is the id column it skips the lookup and treats values themselves
            // as the ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
           
			// name and values must be non-null here: values is joined for this log line and name
			// is lowered a few lines below.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
         
			int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            helper.BeginTransaction();
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);

                            string[] ids = null;
                            // The comparison ignores case, so "Id", "ID" and "id" all take the
                            // direct path; any other column name goes through GetProperties to
                            // find the matching ids.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, TicketBZInEquipEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // The loop works as in SetProperty04: update log first, then the
                            // update, then one audit entry per id, with counts summed into result.
                            foreach (string id in ids)
                            {
                                string detailContent = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);

                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + detailContent);
                            }
                            // One commit covers the lookup, when one was made, and every update.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure inside the loop or the lookup undoes all changes from
                            // this call before the exception is logged and rethrown.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新某一属性数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="ids">标识Id数组</param>
        /// <param name="updateField">要更新的列</param>
        /// <param name="updateValues">要更新的列值数组</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Writes a different value of one column to each of several rows, pairing ids and
            // updateValues by position. All updates share one transaction, and result is the sum
            // of the counts reported for each row.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

			// Both arrays must be non-null, since they are joined for this log line.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",",updateValues) + "）");
           
			int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    // Unlike the other write methods, an audit entry marking the start is written
                    // before any update, in addition to the per-row entries below.
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            // The arrays must be the same length because each id takes the value
                            // at the same index; a mismatch is rejected before the transaction
                            // starts and before any row changes.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterHelper, userInfo, exception);
                                throw exception;
                            }
                            helper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids. Example: ids
                            // {"7","9"} with updateValues {"A","B"} set updateField to "A" on row
                            // 7 and to "B" on row 9.
                            int i = 0;
                            foreach (string tempId in ids)
                            {
                                // Each change is built as the pair (updateField, updateValues[i]),
                                // and its log is obtained before the write.
                                string detailContent = manager.GetUpdateLog(tempId, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += manager.SetProperty(tempId, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(),
                                    "更新(id:" + tempId + ")：" + detailContent);
                                i++;
                            }
                            // All per-row updates become visible together when this commit
                            // succeeds.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 通过编号批量更新某一属性数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="codes">编码对象数组</param>
        /// <param name="updateField">要更新的列</param>
        /// <param name="updateValues">要更新的列值数组</param>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Like SetBatchProperties, but the rows are picked by code: each code is paired with
            // the value at the same index in updateValues, and the update uses the pair
            // (FieldCode, code) as its condition instead of a resolved id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			// codes and updateValues must both be non-null, since both are joined for this log
			// line.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",",updateValues) + "）");
            
			int result = 0;
			using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            // The transaction starts after the manager is created but before the
                            // loop, so every per-code update is committed or rolled back together.
                            helper.BeginTransaction();
                            // i indexes updateValues in step with codes, so updateValues needs at
                            // least as many elements as codes; a shorter array throws
                            // IndexOutOfRangeException inside the loop and everything done so far
                            // is rolled back. Extra trailing values are never read.
                            int i = 0;
                            foreach (string tempCode in codes)
                            {
                                // The manager overload that takes a condition pair and a value
                                // pair updates whatever rows carry that code, and its reported
                                // count is added to result.
                                result += manager.SetProperty(
                                    new KeyValuePair<string, object>(TicketBZInEquipEntity.FieldCode, tempCode),
                                    new KeyValuePair<string, object>(updateField, updateValues[i]));

                                // No update log is obtained in this method; the audit text records
                                // only the code, the column and the new value.
                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(),
                                    "更新：Code(" + tempCode + ")，字段（" + updateField + "）：" + updateValues[i]);

                                i++;
                            }
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
		#endregion		
		
		#region GetProperties... 获取多个对象属性值
		/// <summary>
		/// 获取多属性01
		/// </summary>
		/// <param name="userInfo">操作员</param>
		/// <param name="fieldName">字段名</param>
		/// <param name="values">字段取值数组</param>
		/// <param name="targetField">返回的列名</param>
		/// <returns>列值数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		{
			// Returns the targetField value of each row whose fieldName matches one of values, as
			// a string array built by the manager.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
			// values must be non-null, since it is joined for this log line.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
			
			string[] result;
			using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
							// The array comes straight from the manager; this method neither sorts
							// nor filters it.
							result = manager.GetProperties(fieldName, values, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}
		
		/// <summary>
		/// 获取多属性02
		/// </summary>
		/// <param name="userInfo">操作员</param>
		/// <param name="whereParameters">条件参数对</param>
		/// <param name="targetField">返回的列名</param>
		/// <returns>列值数组</returns>
		public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		{
			// Same as GetProperties01 with the condition given as a list of column/value pairs.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
			
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			
			string[] result;
			using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterHelper.Open(UserCenterDbConnection);
					BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

					using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							helper.Open(BusinessDbConnection);
							TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
							// The list is handed to the manager as it stands, together with the
							// column to read back.
							result = manager.GetProperties(whereParameters, targetField);
						}
						catch (Exception ex)
						{
							BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
					BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
					throw ex;
				}
				finally
				{
					userCenterHelper.Close();
				}
			}
			
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}
		#endregion
		
		#region AddEntity.. 实体操作
		/// <summary>
		/// 添加一条记录
		/// </summary>
		/// <param name="userInfo">操作员</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">返回的状态码</param>
		/// <param name="statusMessage">返回的状态信息</param>
		/// <returns>对象标识</returns>
		public string Add(BaseUserInfo userInfo, TicketBZInEquipEntity entity, out string statusCode, out string statusMessage)
		{
			// Inserts one entity and returns the id the manager assigns. statusCode starts as
			// empty and becomes OKAdd only after AddEntity succeeds, and statusMessage is then
			// looked up from it.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            
			// result starts empty and is replaced by AddEntity's return value.
			string result = string.Empty;
			statusCode  = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            result = manager.AddEntity(entity);
                            // The status code is the name of the StatusCode member as text, and
                            // the manager's GetStateMessage supplies the message for it.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // The audit entry is written after the insert succeeds and records the
                            // new id.
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(),
                                "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
		}
		
		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <param name="userInfo">操作员</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">返回的状态码</param>
		/// <param name="statusMessage">返回的状态信息</param>
		/// <returns>影响的行数</returns>
		public int Update(BaseUserInfo userInfo, TicketBZInEquipEntity entity, out string statusCode, out string statusMessage)
		{
			// Updates one entity and returns the row count from UpdateEntity, with statusCode set
			// to OKUpdate on success and statusMessage looked up from it.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            
			int result = 0;
			statusCode = string.Empty;
			// updateLog is declared outside the blocks but is filled and used only inside them.
			string updateLog = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            // The change description is obtained before UpdateEntity runs, in the
                            // same log-then-write order the SetProperty methods use.
                            updateLog = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // entity.Id must be non-null, since ToString is called on it; the
                            // audit entry is written only after a successful update.
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(),
                                "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;            
		}
	
		#endregion
		
		#region 逻辑删除
		/// <summary>
		/// 逻辑删除01
		/// </summary>
		/// <param name="userInfo">操作员</param>
		/// <param name="id">标识Id</param>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
			// Calls manager.SetDeleted for one id with false as its second argument and returns
			// the count the manager reports.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            
			int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);

                    // Here the audit entry is written before the business call, so the request is
                    // recorded with its id even if the call then fails.
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(),
                        "Id（" + id + "）");

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
		}

		/// <summary>
		/// 逻辑删除02
		/// </summary>
		/// <param name="userInfo">操作员</param>
		/// <param name="parameter">条件参数对</param>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
			// Same as SetDeleted01, but the rows are selected by one condition pair, which is
			// wrapped in a one-element array because that is the form this manager overload takes.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			// parameter.Value must be non-null, since ToString is called on it here and again for
			// the audit text.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            
			int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(),
                        "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            // This manager overload is called with the array alone, without the
                            // false flag the other two SetDeleted overloads pass.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] {parameter});
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
		}

		/// <summary>
		/// 逻辑删除03
		/// </summary>
		/// <param name="userInfo">操作员</param>
		/// <param name="parameters">条件参数对</param>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
			// Same as SetDeleted02 with a list of condition pairs, passed to the manager together
			// with false.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            
			int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);

                    // As in the other SetDeleted overloads, the audit entry precedes the business
                    // call and records the pairs as text.
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(),
                        "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
		}
		
		/// <summary>
		/// 根据编码逻辑删除
		/// </summary>
		/// <param name="userInfo">操作员</param>
		/// <param name="code">编码</param>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
			// Calls manager.SetDeleted for the rows with the given code, through a one-element
			// array holding the pair (FieldCode, code). Unlike SetDeleted01 to 03, the audit entry
			// comes after the business call, so a failed call leaves no audit entry.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            
			int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            result = manager.SetDeleted(new KeyValuePair<string, object>[]
                                             {new KeyValuePair<string, object>(TicketBZInEquipEntity.FieldCode, code)});

                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(),
                                "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
		}
		#endregion

		#region 批量操作实体
        /// <summary>
        /// 批量增加一组记录
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="entities">实体数组</param>
        /// <returns>最后新增的对象标识</returns>
        public string BatchAdd(BaseUserInfo userInfo, TicketBZInEquipEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts all entities inside one business transaction and returns the id of the last
            // one added. Example: three entities give the id assigned to the third; an empty array
            // leaves result as string.Empty while still reporting OKAdd.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
           
			string result = string.Empty;
			statusCode = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The transaction is started before the manager is created, so every
                            // AddEntity call below runs inside it.
                            helper.BeginTransaction();

                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            foreach (TicketBZInEquipEntity entity in entities)
                            {
                                // result is overwritten on each pass, which is why only the final
                                // id is returned; the per-row audit entry records each id as it is
                                // assigned.
                                result = manager.AddEntity(entity);

                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "批量新增实体",
                                    MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status code and message are set once, after the whole loop, not
                            // per entity.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The inserts become visible together only when this commit succeeds.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // A failure on any entity undoes every insert made in this call; audit
                            // entries already written through the user-center helper stay.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="entities">实体数组</param>
        /// <returns>受影响行数</returns> 
        public int BatchUpdate(BaseUserInfo userInfo, TicketBZInEquipEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and returns the sum of UpdateEntity's
            // counts. Example: three entities each reporting 1 give 3; an empty array gives 0 with
            // status OKUpdate.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            
			int result = 0;
			statusCode = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            helper.BeginTransaction();

                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            foreach (TicketBZInEquipEntity entity in entities)
                            {
                                // The change log for each entity is obtained before its update,
                                // and one audit entry per entity is written with its Id.
                                string updateLog = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);

                                BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(),
                                    "Id：" + entity.Id + "，" + updateLog);
                            }
                            // As in BatchAdd, the status is set once after the loop and before the
                            // commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;            
        }

        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="ids">对象标识数组</param>
        /// <returns>受影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Passes a whole set of ids to manager.SetDeleted in one call inside a transaction and
            // returns the count it reports.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			// ids must be non-null, since it is joined here and again for the audit text.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
			
			int result = 0;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);

                    // All ids go into a single audit entry written before the business connection
                    // is opened, so the request is logged whether or not it succeeds.
                    BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(),
                        "Id：" + String.Join(",", ids));

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            // The transaction begins after the manager is created and wraps only
                            // the single SetDeleted call.
                            helper.BeginTransaction();
                            // The whole array goes to the manager at once with false; unlike the
                            // batch update methods, there is no per-id loop here.
                            result = manager.SetDeleted(ids, false);
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

		/// <summary>
        /// 根据编码批量设置删除标志
        /// </summary>
        /// <param name="userInfo">操作员</param>
		/// <param name="codes">编码数组</param>
        /// <returns>受影响行数</returns>
		public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		{
			// Resolves the codes to ids, passes those ids to manager.SetDeleted inside a
			// transaction, and then writes one audit entry listing the resolved ids.
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            
			int result = 0;
			// ids is declared outside the blocks and filled by the lookup below.
			string[] ids = null;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketBZInEquipManager manager = new TicketBZInEquipManager(helper, userInfo);
                            // Each code is looked up in the code column and the matching FieldId
                            // values come back as the ids; this lookup runs before
                            // BeginTransaction, so it is not part of the transaction.
                            ids = manager.GetProperties(TicketBZInEquipEntity.FieldCode, codes, TicketBZInEquipEntity.FieldId);

                            // Only the SetDeleted call sits inside the transaction.
                            helper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            helper.CommitTransaction();

                            // The audit entry is written after the commit and lists the resolved
                            // ids, not the codes the caller passed; the codes appear only in the
                            // text log.
                            BaseLogManager.Instance.Add(userCenterHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(),
                                "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterHelper.Close();
                }
            }
            
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
		}
		#endregion
	}
}
