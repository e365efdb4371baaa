/*
 * Gives service callers read, update, soft-delete and batch operations on the card-number table,
 * each one wrapping a tCardLogicCardnoManager or DbLogic call against the business database. Each
 * public method takes the same path: start a debug timer, write a text log line, open a
 * user-center connection for operation-log and exception records, open a nested business
 * connection, build a fresh manager on it, do the work, then close both connections in finally
 * blocks and stop the timer. Calls share no state beyond the service name and the two connection
 * strings captured when the instance is built. SetProperty 04 and 05 and the batch methods run
 * their business statements inside a transaction that is rolled back on any exception. The other
 * methods, including the multi-row SetProperty 03, issue each statement without an explicit
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tCardLogicCardno 对象服务单例(逻辑层)
    /// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tCardLogicCardnoService : System.MarshalByRefObject, ItCardLogicCardnoService, ItCardLogicCardnoServiceAuto
    {
        /// <summary>
        /// Identifies this service in every text log line and in every operation-log entry passed
        /// to BaseLogManager.
        /// </summary>
        private string serviceName = "tCardLogicCardno";

        /// <summary>
        /// Both connection strings are read once, when the instance is constructed, so a later
        /// change to BaseSystemInfo is not seen by an instance that already exists. In this class
        /// the user-center connection carries only the operation log and exception records, and all
        /// table access goes through the business connection.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 根据表名数组获取数据表 01
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="fieldName">更新字段</param>
        /// <param name="values">更新字段值集合</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that EndDebug consumes at the end of the method.
            // EndDebug is reached only on the success path, because every exception below is
            // rethrown out of the method.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is joined with commas only for the text log. A null values array makes
            // String.Join throw here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                             + "，方法：获取数据表01， 返回数据：*，条件："+fieldName +" in ("+ String.Join(",", values)  + ")");

            // Placeholder named after the entity table. It is replaced by the manager's result
            // when the query succeeds, and on failure it is never returned because the exception
            // propagates.
            DataTable dt = new DataTable(tCardLogicCardnoEntity.TableName);
            // The outer using owns the user-center helper. Its Dispose runs after the finally's
            // Close, so the helper is closed and disposed even when the query fails.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The operation-log entry is written before the business query runs, so the
                    // read is recorded even if the query then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());
                    // The business helper is nested inside the user-center block, so its catch can
                    // still record exceptions through the user-center connection, which is open at
                    // that point.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // A new manager is built on every call from the business helper and
                            // the caller's identity, so nothing carries over between requests.
                            tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);

                            // Returns rows whose fieldName column matches any entry of values,
                            // always ordered by the entity's sort-code field. Unlike overloads 02
                            // and 03, this one takes no sort from the caller.
                            dt = manager.GetDataTable(fieldName, values, tCardLogicCardnoEntity.FieldSortCode);
                            // Setting the name again after the manager returns means the result
                            // always carries the entity table name, whatever name the manager gave
                            // it.
                            dt.TableName = tCardLogicCardnoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The exception is recorded through the user-center helper rather than
                            // the business helper.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The rethrown exception also reaches the outer catch below, which
                            // records it again through the same helper before passing it on to the
                            // caller.
                            throw ex;
                        }
                        finally
                        {
                            // The business connection is released on both success and failure, and
                            // always before the user-center helper is closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches a failure to open the user-center connection or to write the
                    // operation log, as well as anything rethrown from the inner block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business helper, because the inner catch needs this
                    // connection while it is still handling an error.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表 02
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="selectField">返回字段列</param>
        /// <param name="whereSql">查询条件SQL(where 后的代码)</param>
        /// <param name="sort">排序</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same timer and two-connection pattern as GetDataTable 01, but here the caller also
            // picks the columns, the condition text and the order.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // selectField, whereSql and sort are logged as given, before the sort default below is
            // applied.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT："
                             + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the entity's sort-code field; for example, sort =
            // "" becomes tCardLogicCardnoEntity.FieldSortCode. Any non-empty sort is passed
            // through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                #region
                sort = tCardLogicCardnoEntity.FieldSortCode;
                #endregion
            }

            DataTable dt = new DataTable(tCardLogicCardnoEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // As in overload 01, the operation-log entry comes before the query, so failed
                    // reads are logged too.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);

                            // whereSql is the text after WHERE and goes to the manager unchanged,
                            // as does selectField; both may still be null at this point, and only
                            // sort has a default.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // The table name is reset so the result always carries the entity
                            // table name.
                            dt.TableName = tCardLogicCardnoEntity.TableName;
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
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表 03
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="selectField">返回字段列</param>
        /// <param name="sort">排序</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same pattern as overload 02, except that the condition arrives as key/value pairs
            // instead of SQL text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the condition list into text for the log line
            // only. The query itself receives the list unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT："
                             + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same default as overload 02: a null or empty sort becomes the entity sort-code
            // field.
            if (string.IsNullOrEmpty(sort))
            {
                #region
                sort = tCardLogicCardnoEntity.FieldSortCode;
                #endregion
            }

            DataTable dt = new DataTable(tCardLogicCardnoEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The entry is written before the business connection is opened, so it exists
                    // even if opening or querying fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);

                            // The argument order differs from this method's own signature: the
                            // manager takes selectField first, then the parameter list, then sort.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tCardLogicCardnoEntity.TableName;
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
            return dt;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null,string group = null)
        /// <summary>
        /// 获取分页数据表 01
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="selectField">返回字段列</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页显示记录数</param>
        /// <param name="whereSql">条件SQL</param>
        /// <param name="group">分组条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null,string group = null)
        {
            // Paging path. Unlike the other reads, it does not go through tCardLogicCardnoManager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The log line includes the page index but not the page size or the group text.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                             + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT："
                             + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Returned only on success, after the paging call has replaced it.
            DataTable dt = new DataTable(tCardLogicCardnoEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The operation log is written before the paged query runs, as in the other
                    // reads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Pages through DbLogic directly, passing the entity's table name and
                            // Id field name along with the caller's sort, page index, page size,
                            // columns, condition text and group. recordCount is filled by this
                            // call. sort gets no default here, unlike overloads 02 and 03, so a
                            // null sort is passed on as null.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount,
                                tCardLogicCardnoEntity.TableName,
                                tCardLogicCardnoEntity.FieldId
                                , sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The name is reset after DbLogic returns, so the result carries the
                            // entity table name.
                            dt.TableName = tCardLogicCardnoEntity.TableName;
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
            return dt;
        }
        #endregion



        #region public tCardLogicCardnoEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取实体--通过ID
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="id">Id</param>
        /// <returns>tCardLogicCardnoEntity</returns>
        public tCardLogicCardnoEntity GetEntity(BaseUserInfo userInfo, string id)
		{
            // Loads one entity by its primary key, following the same connection and logging
            // pattern as the reads above.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName
								+ "，服务：" + serviceName + "，方法：取实体01，获取实体 Id："
								+ id);
			// Stays null until the manager returns. Whatever GetEntity yields for an id with no
			// row is returned to the caller as is.
			tCardLogicCardnoEntity entity = null;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// Logged before the lookup, so attempts with unknown ids are recorded too.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
							// The lookup uses only the id; the caller's identity reaches the
							// manager through its constructor.
							entity = manager.GetEntity(id);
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

		#region public tCardLogicCardnoEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		/// <summary>
        /// 按Code获取实体
		/// </summary>
        /// <param name="userInfo">userInfo</param>
		/// <param name="code">编号</param>
        /// <returns>tCardLogicCardnoEntity</returns>
        public tCardLogicCardnoEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                    + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code："
                    + code);
            // Same pattern as GetEntity, but the row is found by the code column instead of the
            // primary key.
            tCardLogicCardnoEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The operation-log label here differs from the method name in the text log
                    // line above.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
                            // How several rows sharing one code are handled is up to the manager's
                            // GetEntityByCode.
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

		#region public string GetIdByCode(BaseUserInfo userInfo, string code)
		///<summary>
        ///按编号获取Id
        ///</summary>
        ///<param name="userInfo">userInfo</param>
		///<param name="code">编号</param>
        ///<returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                    + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code："
                    + code + "，获取 Id");
            // Declared without a value. The compiler accepts this because every path that reaches
            // the return assigns it in the inner try, and every other path throws.
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Written before the lookup, under a fixed label.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
                            // Reads the Id column of the row whose Code column equals code. This
                            // is the same manager GetProperty(parameter, targetField) call that
                            // the public GetProperty 02 wraps, here with both columns fixed.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tCardLogicCardnoEntity.FieldCode, code), tCardLogicCardnoEntity.FieldId);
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
            return result;
        }
        #endregion

		#region public string GetNameByCode(BaseUserInfo userInfo, string code)
		/// <summary>
        /// 按编号获取名称
		/// </summary>
        /// <param name="userInfo">userInfo</param>
		/// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                    + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code："
                    + code + "，获取 Name");
            // Assigned only inside the inner try, like result in GetIdByCode.
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Written before the lookup, using the same label as GetNameById below.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
                            // Same single-column lookup as GetIdByCode, but it returns the Name
                            // column for the given code.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tCardLogicCardnoEntity.FieldCode, code), tCardLogicCardnoEntity.FieldName);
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
            return result;
        }
        #endregion

		///<summary>
        ///按Id获取名称
        ///</summary>
        ///<param name="userInfo">userInfo</param>
		///<param name="Id">编号</param>
        ///<returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Name lookup keyed by the primary key. It mirrors GetNameByCode except for the
            // condition column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                    + "，服务：" + serviceName + "，方法：GetNameById，根据 Id："
                    + Id + "，获取 Name");
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The operation-log label matches GetNameByCode's, so the two methods differ
                    // only by the method info recorded.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
                            // The condition is on the Id column. The upper-case parameter name Id
                            // appears only here and in the text log line.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tCardLogicCardnoEntity.FieldId, Id), tCardLogicCardnoEntity.FieldName);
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
            return result;
        }
        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取属性 01
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">数据列名</param>
        /// <returns>string</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // The general single-value read by primary key. The caller names the column to return.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ："
                             + id + " ，获取数据列：" + targetField);
            // Assigned only inside the inner try. Every other path throws before the return.
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The label carries the overload number so entries from the three GetProperty
                    // overloads can be told apart in the operation log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
                            // The id is wrapped into a single Id = id condition, so this overload
                            // is GetProperty 02 with the key column fixed to Id. targetField is
                            // passed to the manager as given.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tCardLogicCardnoEntity.FieldId, id), targetField);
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
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取属性 02
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">数据列名</param>
        /// <returns>string</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Single-value read where the caller supplies both the condition column and its value.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() runs before any connection opens, so a null Value throws
            // a NullReferenceException here and nothing reaches the database or the operation log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件："
                             + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the business connection is opened, like the other reads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
                            // The pair is passed to the manager unchanged as the condition.
                            result = manager.GetProperty(parameter, targetField);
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
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取属性 03
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">数据列名</param>
        /// <returns>string</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Single-value read with a list of conditions instead of one pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // The conditions are turned into text only for the log; the manager receives the
            // original list.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件："
                             + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the business connection is opened.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
                            // Every pair in parameters is part of the condition. How the pairs are
                            // combined, and which row supplies the value when several match, is
                            // decided by the manager.
                            result = manager.GetProperty(parameters, targetField);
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
            return result;
        }
        #endregion

		#region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 设置列值
		/// </summary>
        /// <param name="userInfo">userInfo</param>
		/// <param name="id">Id</param>
		/// <param name="parameters">更新参数</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
            // Updates columns of the row with the given id. No transaction is opened here; the
            // manager's single SetProperty call carries the whole change.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName
							+ "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:"+id+")："
							+ ConvertUtil.ParametersToString(parameters));
			// Starts at 0 and ends up holding the affected-row count returned by the manager.
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// No operation-log entry is written at this point. For this and the other
					// writes the entry is added after the change, so only updates that went
					// through are recorded.
					dbHelper.Open(UserCenterDbConnection);

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);

                            // 更新前的内容
                            string changedLog = manager.GetUpdateLog(id, parameters);
							// The change description above is captured before the write so it
							// reflects the values about to be replaced. Swapping the two lines
							// would describe the row after it was already updated.
							result = manager.SetProperty(id, parameters);
                            // The log text joins the id with the change description and goes
                            // through the user-center helper, not the business one.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + changedLog);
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
			return result;
        }
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 设置属性
		/// </summary>
        /// <param name="userInfo">userInfo</param>
		/// <param name="whereParameter">条件</param>
		/// <param name="parameters">更新参数</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		{
            // Updates by a single condition, which is first reduced to one Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName
							+ "，服务：" + serviceName + "，方法：SetProperty02，条件：（"
							+ ConvertUtil.ParametersToString(whereParameter) + "），更新：（"
							+ ConvertUtil.ParametersToString(parameters) + "）");
			// Holds the affected-row count from the one update below.
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// As in SetProperty 01, the operation-log entry is written only after the
					// update succeeds.
					dbHelper.Open(UserCenterDbConnection);

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
							// The condition is resolved through GetProperty to a single Id, and
							// only that row is updated, so other rows matching the same condition
							// are left unchanged. When nothing matches, whatever GetProperty
							// returns is passed on to GetUpdateLog and SetProperty.
							string id = manager.GetProperty(whereParameter, tCardLogicCardnoEntity.FieldId);

                            // 更新前的内容
                            string changedLog = manager.GetUpdateLog(id, parameters);
							// The update uses the resolved id, not the original condition.
							result = manager.SetProperty(id, parameters);
                            // The entry records the resolved id, not the condition the caller
                            // gave.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + changedLog);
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
			return result;
        }
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 设置属性
		/// </summary>
        /// <param name="userInfo">userInfo</param>
		/// <param name="whereParameters">条件集合</param>
		/// <param name="parameters">更新参数</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		{
            // Updates every row matching a list of conditions, one row at a time.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName
							+ "，服务：" + serviceName + "，方法：SetProperty03，条件（："
							+ ConvertUtil.ParametersToString(whereParameters) + "），更新：（"
							+ ConvertUtil.ParametersToString(parameters) + "）");
			// Accumulates affected rows across all matched ids.
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
							// All matching Ids are fetched first, then each row is updated
							// separately so a change description can be logged for each one.
							string[] ids = manager.GetProperties(whereParameters, tCardLogicCardnoEntity.FieldId);

							// No transaction is opened here, so if an update fails partway
							// through, the rows already updated stay updated. An empty ids array
							// leaves result at 0.
							foreach (string id in ids)
							{
								// 更新前的内容
								string changedLog = manager.GetUpdateLog(id, parameters);
								// result adds up the counts; for example, three matching ids each
								// updating one row return 3.
								result += manager.SetProperty(id, parameters);
                                // One operation-log entry per row, written after that row's
                                // update.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + changedLog);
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
			return result;
        }
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		/// <summary>
		/// 按条件设置单列
		/// </summary>
        /// <param name="userInfo">userInfo</param>
		/// <param name="name">列名</param>
		/// <param name="values">值集合</param>
		/// <param name="parameter">更新参数</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
		{
            // Changes one column on every row whose name column equals any of values, all inside
            // one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			// string.Join with an object array calls ToString on each element; a null element
			// shows up as an empty entry in the log line.
			LogUtil.WriteLog(" User: " + userInfo.RealName
							+ "，服务：" + serviceName + "，方法：SetProperty04，条件：（"
							+ name + ":" + string.Join("," ,values) + "），更新：（"
							+ ConvertUtil.ParametersToString(parameter) + "）");
			// Sum of affected rows over all matched ids.
			int result = 0;
			using(IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							// The transaction begins before the Id lookup, so the lookup and every
							// update run inside it, and a failure on any id undoes the earlier
							// updates.
							businessDbHelper.BeginTransaction();
							tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
                            // Finds the Ids of rows whose name column equals any entry of values.
                            string[] ids = manager.GetProperties(name, values, tCardLogicCardnoEntity.FieldId);
                                                        
							foreach (string id in ids)
                            {
                                // 更新前的内容
                                string changedLog = manager.GetUpdateLog(id, parameter);
                                // Uses the single-pair overloads of GetUpdateLog and SetProperty
                                // because only one column changes.
                                result += manager.SetProperty(id, parameter);
                                // Log entries go through the user-center helper, which is not part
                                // of the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + changedLog);
							}
							// Commits only after every id has been updated and logged.
							businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Rolls back every update made in this call. Operation-log entries
							// already written for earlier ids are not covered by the rollback.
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
			return result;
		}
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 按条件设置
		/// </summary>
        /// <param name="userInfo">userInfo</param>
		/// <param name="name">列名</param>
		/// <param name="values">值集合</param>
		/// <param name="parameters">更新参数</param>
		/// <returns>影响行数</returns>
		public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
		{
            // Same as SetProperty 04, but several columns change per row and name may select the
            // Id column directly.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName
							+ "，服务：" + serviceName + "，方法：SetProperty05，条件：（"
							+ name + ":" + string.Join("," , values) + "），更新：（"
							+ ConvertUtil.ParametersToString(parameters) + "）");
			int result = 0;
			using(IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							// As in SetProperty 04, the lookup and all updates share one
							// transaction.
							businessDbHelper.BeginTransaction();
							tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
							// Filled by one of the two branches below, so it is never null when
							// the loop runs unless the manager returns null.
							string[] ids = null;
                            // When name equals "id" in any letter case, the lookup is skipped and
                            // values are used directly as Ids; any other name is resolved to Ids
                            // by a query. A null name makes ToLower throw here, inside the try, so
                            // the transaction is rolled back.
                            if (name.ToLower() != "id")
                            {
                                ids = manager.GetProperties(name, values, tCardLogicCardnoEntity.FieldId);
                            }
							else
                            {
								// Converts each value with ToString and keeps null entries as null
								// instead of turning them into strings. For example, name = "ID"
								// with values {5, null} gives ids {"5", null}.
								ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
							}

							foreach (string id in ids)
							{
                                // 更新前的内容
                                string changedLog = manager.GetUpdateLog(id, parameters);
								// result adds up the manager's counts for each id, including ids
								// that match no row.
								result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + changedLog);
							}
							// Commits only when every id has been updated.
							businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Undoes all updates from this call before the exception is recorded
							// and rethrown.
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
			return result;
		}
		#endregion

		#region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[]updateValues)
		/// <summary>
        /// 批量更新数据
		/// </summary>
        /// <param name="userInfo">userInfo</param>
		/// <param name="ids">源键值</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">更新列键值</param>
		/// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs each id with a value by position and sets updateField to that value, all in
            // one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			// Both arrays are joined for the log before any check, so a null ids or updateValues
			// array throws here, before any connection is opened.
			LogUtil.WriteLog(" User: " + userInfo.RealName
							+ "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids "
							+ " in (" + String.Join(",", ids) + "），对应更新（列"
							+ updateField + "的值 " + String.Join(",", updateValues) + "）");
			// Sum of the affected rows over all ids.
			int result = 0;

			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// An operation-log entry marks the start of the batch before anything is
					// checked or changed. Further entries follow, one per updated id.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{

						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
							// ids and updateValues are paired by position, so their lengths must
							// match. A mismatch throws before the transaction begins and before
							// any row changes.
							if (ids.Length != updateValues.Length)
							{
                                // Built and recorded here so the mismatch shows up in the
                                // exception log with the caller's identity.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
							}
							// The transaction starts only after the length check has passed.
							businessDbHelper.BeginTransaction();
							// index walks updateValues in step with the loop over ids. For
							// example, ids {"a","b"} with updateValues {"1","2"} sets updateField
							// to "1" on a and to "2" on b.
							int index = 0;
							foreach (string id in ids)
							{
								// The pair is built twice: once to describe the change before the
								// write, and once for the write itself.
								string changed = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
								// Adds the affected-row count for each id.
								result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));

                                // One entry per id, written after its update and outside the
                                // business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + changed);
                                index++;
							}
							// Reached only after every id has been processed.
							businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Undoes every update made by the loop.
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
			return result;
        }
		#endregion

		#region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[]updateValues)
		/// <summary>
        /// 按编号批量更新数据
		/// </summary>
        /// <param name="userInfo">userInfo</param>
		/// <param name="codes">编号</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">更新列键值</param>
		/// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Like SetBatchProperties, but each row is chosen by its code instead of its id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName
							+ "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code "
							+ " in (" + String.Join(",", codes) + "），对应更新（列"
							+ updateField + "的值 " + String.Join(",", updateValues) + "）");
			// Sum of affected rows over all codes.
			int result = 0;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					// No operation-log entry is written up front; entries are written only inside
					// the loop.
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
							// The transaction covers every per-code update below.
							businessDbHelper.BeginTransaction();
							// index pairs each code with the entry of updateValues at the same
							// position. There is no length check here, so updateValues needs at
							// least as many entries as codes; otherwise the indexing throws and
							// the transaction is rolled back.
							int index = 0;
							foreach (string code in codes)
							{
								// The code condition goes straight to the manager's condition
								// overload of SetProperty, so there is no Id lookup and no change
								// description read before the write.
								result += manager.SetProperty(new KeyValuePair<string, object>(tCardLogicCardnoEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The entry records the code, the column and the new value, but
                                // not the value it replaced.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
								index++;
							}
							// Commits only after every code has been processed.
							businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Undoes every update made by the loop before the exception is
							// recorded and rethrown.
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
			return result;
        }
		#endregion

		#region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
		/// <summary>
		/// 获取多属性 01
		/// </summary>
        /// <param name="userInfo">userInfo</param>
		/// <param name="fieldName">更新字段</param>
		/// <param name="values">更新字段值集合</param>
		/// <param name="targetField">获取数据列</param>
		/// <returns>string[]</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Multi-value read: returns one column for every row whose given column matches any of
            // the values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			// values must not be null, since String.Join runs on it here, before any connection
			// opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName
							+ "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
			// Assigned only inside the inner try.
			string[] result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// Logged before the business connection is opened.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
							// Returns targetField for every row whose fieldName column equals any
							// entry of values. The same manager call is used by SetProperty 04 and
							// BatchSetDeleteByCodes to turn values into Ids.
							result = manager.GetProperties(fieldName, values, targetField);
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
			return result;
        }
		#endregion

		#region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
		/// <summary>
		/// 获取多属性 02
		/// </summary>
        /// <param name="userInfo">userInfo</param>
		/// <param name="whereParameters">条件</param>
		/// <param name="targetField">数据列名</param>
		/// <returns>string[]</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Multi-value read using a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName
							+ "，服务：" + serviceName + "，方法：GetProperties02，条件："
							+ ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组："
							+ targetField);
			// Assigned only inside the inner try.
			string[] result;
			using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// Logged before the lookup runs.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
							// The same manager call SetProperty 03 uses to find the Ids it
							// updates.
							result = manager.GetProperties(whereParameters, targetField);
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
			return result;
        }
		#endregion


        #region public string Add(BaseUserInfo userInfo, tCardLogicCardnoEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 增加实体
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态代码</param>
		/// <param name="statusMessage">状态信息</param>
        /// <returns>实体Id</returns>
        public string Add(BaseUserInfo userInfo, tCardLogicCardnoEntity entity,
			out string statusCode, out string statusMessage)
        {
            // Inserts one entity and reports a status code and message through the out parameters.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName
							+ "，服务：" + serviceName + "，方法：Add");
			// result and statusCode start empty. statusMessage has no starting value: as an out
			// parameter it only has to be assigned on paths that return normally, and every such
			// path goes through the inner try.
			string result = string.Empty;
			statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					// No operation-log entry yet; it is written after the insert so it can carry
					// the new Id.
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
							// The returned string becomes the method's result and appears as the
							// Id in the operation-log entry.
							result = manager.AddEntity(entity);
							// The status is set to OKAdd only after AddEntity returns. On an
							// exception no status is returned, because the method throws instead.
							statusCode = StatusCode.OKAdd.ToString();
							// The manager turns the status code into the message text sent back to
							// the caller.
							statusMessage = manager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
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
            return result;
        }
        #endregion

        ///<summary>
        ///更新实体
        ///</summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态代码</param>
		/// <param name="statusMessage">状态信息</param>
        ///<returns>更新行数</returns>
        public int Update(BaseUserInfo userInfo, tCardLogicCardnoEntity entity,
			out string statusCode, out string statusMessage)
        {
            // Updates one whole entity and reports a status code and message through the out
            // parameters.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName
							+ "，服务：" + serviceName + "，方法：Update");
			int result = 0;
			statusCode = string.Empty;
            // Holds the change description taken before the update, so it can be logged
            // afterwards.
            string changeLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
							// Taken before UpdateEntity, so it is built from the row as it was
							// before this update.
							changeLog = manager.GetUpdateLog(entity);
							// Holds the affected-row count from the manager.
							result = manager.UpdateEntity(entity);
							// The status is set only after the update returns without an
							// exception.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
                            // Written after the update. The entry combines the entity's Id with
                            // the change description taken beforehand.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（"
                            	+ entity.Id.ToString() + "），" + changeLog);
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
            return result;
        }

        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 设置删除状态（Id）
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="id">Id</param>
        /// <returns>更新行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Sets the deleted state of one row by its primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                                + "，服务：" + serviceName + "，方法：SetDeleted01，Id（"
                                + id + "）");
            // Holds the manager's affected-row count.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Here the log entry is written before the change, unlike the column updates
                    // above, so an attempt is logged even if the update then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
                            // The id is passed to the manager's SetDeleted together with the flag
                            // false, and its count becomes the result.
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
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="parameter">参数</param>
        /// <returns>更新行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Sets the deleted state on rows matching one condition pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() runs before any connection opens, so a null Value throws
            // a NullReferenceException here and nothing is changed or logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                                + "，服务：" + serviceName + "，方法：SetDeleted02，条件："
                                + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition is logged before the change, using the same key=value text as
                    // the log line above.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
                            // The single pair is wrapped in a one-element array so the manager's
                            // array overload can be used.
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
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="parameters">参数</param>
        /// <returns>更新行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Sets the deleted state on rows matching a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                                + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" +
                                ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The entry is logged before the change, with the condition list turned into
                    // text.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
                            // The list goes to a manager overload that also takes the flag false,
                            // unlike the array overload used in SetDeleted 02.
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
            return result;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号设置删除状态
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="code">编号</param>
        /// <returns>更新状态</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Sets the deleted state on rows with the given code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                                + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（"
                                + code + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
                            // Builds the one-element condition Code = code and deletes by that
                            // condition, without looking up Ids first.
                            result = manager.SetDeleted(new KeyValuePair<string,object>[]{new KeyValuePair<string, object>(tCardLogicCardnoEntity.FieldCode, code)});
                            // Logged only after the change succeeds, unlike SetDeleted 01 to 03,
                            // which log before it.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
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
            return result;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, tCardLogicCardnoEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="entities">实体集合</param>
        /// <param name="statusCode">状态代码</param>
		/// <param name="statusMessage">状态信息</param>
        /// <returns>Id集合</returns>
        public string BatchAdd(BaseUserInfo userInfo, tCardLogicCardnoEntity[] entities,
			out string statusCode, out string statusMessage)
        {
            // Inserts several entities inside one transaction, so either all of them are added or
            // none are.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName
							+ "，服务：" + serviceName + "，方法：BatchAdd");
			// With an empty entities array the loop never runs, and the empty string is returned
			// with status OKAdd.
			string result = string.Empty;
			statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							// The transaction starts before the first insert and covers all of
							// them.
							businessDbHelper.BeginTransaction();
							tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
							foreach (tCardLogicCardnoEntity entity in entities)
							{
								// result is overwritten on each pass, so the returned string is
								// the Id of the last entity added. Each Id is still written to the
								// operation log.
								result = manager.AddEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
							}
							// The status is set before the commit. If CommitTransaction throws,
							// the catch rolls back and no status reaches the caller.
							statusCode = StatusCode.OKAdd.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							// Commits only after every entity has been inserted and logged.
							businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Undoes every insert from this call. Log entries already written
							// through the user-center helper are not part of the transaction.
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
            return result;
        }
        #endregion

        ///<summary>
        ///批量更新实体
        ///</summary>
        ///<param name="userInfo">userInfo</param>
        ///<param name="entities">实体</param>
        /// <param name="statusCode">状态代码</param>
		/// <param name="statusMessage">状态信息</param>
        ///<returns>更新行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tCardLogicCardnoEntity[] entities,
			out string statusCode, out string statusMessage)
        {
            // Updates several entities inside one transaction and returns the total affected rows.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName
							+ "，服务：" + serviceName + "，方法：BatchUpdate");
			// Sum of the affected rows over all entities.
			int result = 0;
			statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							// All updates in the loop share this transaction.
							businessDbHelper.BeginTransaction();
							tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
							foreach (tCardLogicCardnoEntity entity in entities)
							{
								// As in Update, the change description is taken before the row is
								// written.
								string changeLog = manager.GetUpdateLog(entity);
								// Adds each entity's affected-row count to the total; an empty
								// array returns 0 with status OKUpdate.
								result += manager.UpdateEntity(entity);
                                // One entry per entity, written after its update.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + changeLog);
							}
							// The status is set only after the loop finishes without an exception.
							statusCode = StatusCode.OKUpdate.ToString();
							statusMessage = manager.GetStateMessage(statusCode);
							businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Undoes every update from this call before the exception is recorded
							// and rethrown.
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
            return result;
        }

		///<summary>
        ///批量设置删除状态
        ///</summary>
        ///<param name="userInfo">userInfo</param>
        ///<param name="ids">Id集合</param>
        ///<returns>更新行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Sets the deleted state on all given ids with a single manager call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName
								+ "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids："
								+ String.Join(",", ids));
			// Holds the manager's affected-row count.
			int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					// All ids are logged as one entry before the change, outside the business
					// transaction.
					BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id："
						+ String.Join(",", ids));
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
							// The transaction wraps the single SetDeleted call below.
							businessDbHelper.BeginTransaction();
							// One manager call handles all ids together, with the same false flag
							// as SetDeleted 01.
							result = manager.SetDeleted(ids, false);
							businessDbHelper.CommitTransaction();
						}
						catch (Exception ex)
						{
							// Undoes the change; the entry logged before it remains.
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
            return result;
        }

		#region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
		/// <summary>
        /// 按编号批量置删除状态
		/// </summary>
        /// <param name="userInfo">userInfo</param>
		/// <param name="codes">编号集合</param>
        /// <returns>更新行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to Ids, then sets the deleted state on those Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName
							+ "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code："
							+ String.Join(",", codes));
			int result = 0;
			// Declared outside the using blocks but only used inside the inner try, where it is
			// filled before the delete.
			string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
				try
				{
					dbHelper.Open(UserCenterDbConnection);
					using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							businessDbHelper.Open(BusinessDbConnection);
							tCardLogicCardnoManager manager = new tCardLogicCardnoManager(businessDbHelper, userInfo);
							// The Id lookup runs before the transaction begins, so only the
							// deletion itself is covered by the transaction.
							ids = manager.GetProperties(tCardLogicCardnoEntity.FieldCode, codes, tCardLogicCardnoEntity.FieldId);

							businessDbHelper.BeginTransaction();
							// Uses the same array-of-ids overload as BatchSetDelete.
							result = manager.SetDeleted(ids, false);
							businessDbHelper.CommitTransaction();
                            // Written after the commit, listing the resolved Ids rather than the
                            // codes the caller passed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id："
							    + String.Join(",", ids));
						}
						catch (Exception ex)
						{
							// Rolls back when the deletion or the commit fails.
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
			return result;
		}
		#endregion

    }
}
