/*
 * Serves the ticket money list records to remote callers. Each operation reads, pages, updates,
 * soft-deletes or adds rows through a table manager bound to a business-database connection, while
 * a second connection to the user-center database takes operation-log and exception-log entries.
 * Most methods follow one shape: start a debug timer, write a text trace, open the user-center
 * helper, open a business helper inside it, build a manager on the business helper, do the work,
 * close both helpers in finally blocks and end the timer. The batch writers, the two card recharge
 * overloads and the multi-list Add wrap the business work in a transaction that is committed after
 * all writes and rolled back when an exception is caught. Log entries go through the separate
 * user-center connection, so they are not part of that transaction. The recharge overloads return
 * early with an empty statusCode when one of their checks fails.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
	/// <summary>
    /// ticketmoneyListService
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults=true)]
    public class ticketmoneyListService : MarshalByRefObject, DotNet.Business.OneCard.IticketmoneyListService, IticketmoneyListServiceAuto
    {
        /// <summary>
        /// 服务名，可用于日志中需要
        /// </summary>
        private string serviceName = "ticketmoneyList";

        /// <summary>
        /// 加载时，赋值用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 加载时，赋值数据业务数据库连接，如果业务数据库和用户中心数据库相同，也可使用 BaseSystemInfo.UserCenterDbConnection 
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;//从配置文件中读一次即可

        /// <summary>
        /// ticketmoneyListService
		/// </summary>
		public ticketmoneyListService()
		{
		}

		#region GetDataTable
		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值</param>
		/// <returns>DataTable 数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Opens a timing entry for this call. The matching EndDebug near the end runs only
            // when the method returns normally, because every catch block below rethrows. A failed
            // call therefore leaves the timing entry unfinished. The same pairing is repeated in
            // most methods of this class.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Writes a plain text trace before any database is touched. string.Join expands the
            // values array: for fieldName "Code" and values {"A1","B2"} the trace ends with "Code
            // in (A1,B2)". A null values array makes string.Join throw at this line, before either
            // connection is opened, so nothing reaches the operation log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // An empty table named after the entity table. It is replaced by the manager's result
            // before being returned. Every failure path throws instead of returning, so this
            // placeholder never reaches a caller.
            DataTable result = new DataTable(ticketmoneyListEntity.TableName);

            // The user-center helper is opened first and wraps the business helper. This keeps the
            // logging connection open while the business work runs, so the inner catch can still
            // write an exception through it. Both helpers are created per call from the database
            // types in BaseSystemInfo.
            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    // Adds the operation-log entry before the read. The entry therefore exists
                    // even when the business query then fails. MethodBase.GetCurrentMethod
                    // identifies this exact overload alongside the text label.
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    // A fresh business helper for this call only. It opens with the connection
                    // string the instance captured when it was built, so no connection is shared
                    // between calls or between methods.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The manager is built on the open business helper together with the
                            // caller's user info, so its queries run on this connection.
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // This overload gives the caller no choice of order: rows are always
                            // sorted by the entity's sort-code field.
                            result = manager.GetDataTable(fieldName, values, ticketmoneyListEntity.FieldSortCode);
                            // Sets the name again after the call, so clients receive a table named
                            // after the entity whatever name the manager's table carried.
                            result.TableName = ticketmoneyListEntity.TableName;
                        }
                        catch (Exception exTransaction)
                        {
                            // An exception from the business work is written to the user-center
                            // exception log and rethrown. The outer catch below then receives the
                            // same exception and logs it again through the same helper before
                            // rethrowing.
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            // Closing in finally shuts the business connection whether the query
                            // succeeded or threw. The enclosing using then disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Receives failures of the user-center open and of the log write, as well as
                    // exceptions already logged and rethrown by the inner block.
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, after the business connection,
                    // which reverses the order in which they were opened.
                    dbCenter.Close();
                }
            }
            // Reached only on success. This completes the timing entry opened at the start of the
            // method.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">当前用户</param>
		/// <param name="selectField">筛选字段</param>
        /// <param name="whereSql">过滤条件</param>
        /// <param name="sort">排序号</param>
		/// <returns>DataTable 数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace carries selectField, whereSql and sort exactly as passed. Null parts
            // appear as empty text in the concatenation.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // An empty or null sort falls back to the entity's sort-code field. For sort "" the
            // manager receives FieldSortCode, while any non-empty value such as a column name with
            // a direction is passed through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = ticketmoneyListEntity.FieldSortCode;
            }

            DataTable result = new DataTable(ticketmoneyListEntity.TableName);

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    // The label text "获取数据表02" lets this overload's entries be told apart from the
                    // other GetDataTable overloads in the operation log.
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
						    ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // selectField and whereSql are forwarded as given, including null,
                            // together with the sort value settled above.
                            result = manager.GetDataTable(selectField, whereSql, sort);
                            result.TableName = ticketmoneyListEntity.TableName;
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">当前用户</param>
		/// <param name="parameters">参数数组</param>
        /// <param name="selectField">筛选字段</param>
        /// <param name="sort">排序号</param>
		/// <returns>DataTable 数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>>  parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the key/value list for the trace line, so the
            // conditions appear in readable form in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the previous overload: a missing sort becomes the entity's sort-code
            // field.
            if (string.IsNullOrEmpty(sort))
            {
                sort = ticketmoneyListEntity.FieldSortCode;
            }

            DataTable result = new DataTable(ticketmoneyListEntity.TableName);

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
						    ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // The manager takes selectField before parameters, the reverse of this
                            // method's own parameter order. Keep this in mind when adding an
                            // argument.
                            result = manager.GetDataTable(selectField, parameters, sort);
                            result.TableName = ticketmoneyListEntity.TableName;
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
		#endregion

		#region GetDataTableByPage
		/// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="recordCount">记录总数</param>
        /// <param name="sort">排序方式</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">筛选字段</param>
        /// <param name="whereSql">条件筛选</param>
        /// <param name="group">分组语句，含Group关键字</param>
        /// <returns>返回结果集是Select 字段，追加row_number() over(order by排序字段)  as rowid  ， 这样可以有序号数据</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // No default is applied to sort here. Whatever string arrives, null included, goes to
            // the paging call. The trace also records the page index but not the page size.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" +
                selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable result = new DataTable(ticketmoneyListEntity.TableName);

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Paging goes through DbLogic directly instead of a table manager. The
                            // call passes the entity table name and its Id field together with
                            // sort, page index, page size, select list, filter and group clause.
                            // recordCount, the out parameter, is assigned by this call. On an
                            // exception the method throws, so no unassigned value leaves it.
                            result = DbLogic.GetDataTableByPage(dbHelper, out recordCount, ticketmoneyListEntity.TableName,
                                ticketmoneyListEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The table is renamed after paging so clients receive the same table
                            // name as the non-paged queries.
                            result.TableName = ticketmoneyListEntity.TableName;
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
		#endregion

		#region GetEntity
        /// <summary>
		/// 根据 取 得实 体
		/// </summary>
		/// <param name="userInfo">userInfo 当前用户</param>
		/// <param name="id">主键</param>
		/// <returns>实体对象</returns>
		public ticketmoneyListEntity GetEntity(BaseUserInfo userInfo, string id)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Starts as null and takes whatever the manager returns, so the caller receives the
            // manager's result unchanged.
            ticketmoneyListEntity result = null;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    // Logged under its own label so key lookups can be told apart from code
                    // lookups in the operation log.
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
						    ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // Looks up by the primary key string given by the caller. No
                            // conversion or validation of id is made in this method.
                            result = manager.GetEntity(id);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
		}

        /// <summary>
		/// 根据 取 得实 体
		/// </summary>
		/// <param name="userInfo">userInfo 当前用户</param>
		/// <param name="code">编号</param>
		/// <returns>实体对象</returns>
        public ticketmoneyListEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            ticketmoneyListEntity result = null;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    // Uses a different label from GetEntity, and the method object passed beside
                    // it also differs, so both lookups remain distinguishable.
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // Delegates to the manager's code lookup on the same business
                            // connection.
                            result = manager.GetEntityByCode(code);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
		#endregion

		#region GetIdByCode
		/// <summary>
        /// 由编码取得Id
		/// </summary>
		/// <param name="userInfo">当前用户</param>
		/// <param name="code">编码</param>
		/// <returns>编码</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Declared without a value. It is only read after the inner try assigns it, because
            // every other path throws out of the method.
            string result;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // Reads the Id column of the row whose code column equals code,
                            // through the single-condition GetProperty. For code "T01" the
                            // condition becomes (FieldCode, "T01") and the target column is
                            // FieldId.
                            result = manager.GetProperty(new KeyValuePair<string, object>(ticketmoneyListEntity.FieldCode, code), ticketmoneyListEntity.FieldId);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
		}
		#endregion

        #region 取得名称
        /// <summary>
        /// 由编码取得名称
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编码</param>
        /// <returns>编码</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string result;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    // This label text is the same one GetNameById uses. The method object passed
                    // next to it still tells the two apart.
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // Same shape as GetIdByCode with a different target: the condition is
                            // on the code column and the value read is from the name column.
                            result = manager.GetProperty(new KeyValuePair<string, object>(ticketmoneyListEntity.FieldCode, code), ticketmoneyListEntity.FieldName);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 由Id取得名称
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="Id">主键值</param>
        /// <returns>编码</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string result;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // The condition here is on the Id column rather than the code column.
                            // The name column is read from the matching row.
                            result = manager.GetProperty(new KeyValuePair<string, object>(ticketmoneyListEntity.FieldId, Id), ticketmoneyListEntity.FieldName);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

		#region GetProperty
		/// <summary>
        /// 根据id取某一属性值
		/// </summary>
		/// <param name="userInfo">当前用户</param>
		/// <param name="id">对象id</param>
		/// <param name="targetField">目标列</param>
		/// <returns>所求属性值</returns>
		public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace records both the id and the requested column, which is the only record of
            // which column was read.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string result;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
						    ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // Wraps id into an equality condition on the Id column. targetField is
                            // passed through as given, so the caller decides which column's value
                            // comes back as a string.
                            result = manager.GetProperty(new KeyValuePair<string, object>(ticketmoneyListEntity.FieldId, id), targetField);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
		}

        /// <summary>
        /// 按简单条件，取某一属性值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">条件参数（数组）</param>
        /// <param name="targetField">目标列</param>
        /// <returns>所求属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated for the trace, so a null Value throws a
            // NullReferenceException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string result;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // The caller's key/value pair is used directly as the condition, so
                            // any column can serve as the lookup key.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        
        /// <summary>
        /// 按List条件，取某一属性值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">条件参数（List）</param>
        /// <param name="targetField">目标列</param>
        /// <returns>所求属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is rendered into the trace through ConvertUtil.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string result;
            
            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // Passes the list of conditions and the target column to the manager
                            // unchanged.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
		#endregion

		#region SetProperty
		/// <summary>
        /// 根据id设置某一属性值
		/// </summary>
		/// <param name="userInfo">当前用户</param>
		/// <param name="id">对象id</param>
        /// <param name="parameters">更新参数（List）</param>
		/// <returns>所求属性值</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            
            // Stays 0 until the update returns. A failing update throws instead of returning, so 0
            // is not returned for a failure.
            int result = 0;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, the write methods add their operation-log entry
                    // after the change. A failed update therefore leaves no entry in the operation
                    // log, only the exception entries.
                    dbCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                             // Builds the change description before the update runs, so any
                             // current column values it reads are the values about to be
                             // overwritten. Swapping this line with the next would describe the
                             // row after the change.
                             string log = manager.GetUpdateLog(id, parameters); //取得更新日志
                             // Returns the manager's affected-row count. No transaction is begun
                             // in this overload.
                             result = manager.SetProperty(id, parameters);
                             // The log text combines the Id and the change description built
                             // before the update.
                             BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
		}

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">属性</param>
        /// <returns>所求属性值</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil renders both the single condition and the update list for the trace.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);

                            // Resolves the single condition to one Id through GetProperty, then
                            // updates by that Id only. If several rows match the condition, only
                            // the single value GetProperty returns is used.
                            string id = manager.GetProperty(whereParameter, ticketmoneyListEntity.FieldId); //取得 Id
                            // The change description is taken for the resolved Id before the
                            // update, in the same order as SetProperty01.
                            string log = manager.GetUpdateLog(id, parameters); //取得更新日志
                            
                            // The update goes by Id, not by the original condition. A row that
                            // stops matching between the two calls is still updated.
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">第一个为条件字段，后面为值，与条件是它用in 关系，即 col in (1,2,3,4)</param>
        /// <param name="parameters">更新属性</param>
        /// <returns>所求属性值</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // GetProperties returns the matching Ids as a string array. The loop
                            // updates them one by one and adds up the affected counts, so three
                            // matching rows each changed once give 3.
                            string[] ids = manager.GetProperties(whereParameters, ticketmoneyListEntity.FieldId);//取相应的 Id值
                            // No transaction is begun here, unlike SetProperty04 and 05. If a
                            // later update in the loop throws, this method does not roll back the
                            // earlier ones.
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                // One log entry per Id, each with that row's own change
                                // description.
                                BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">相应字段值</param>
        /// <param name="parameter">更新属性</param>
        /// <returns>所求属性值</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over values builds the trace, so a null values array throws here before
            // any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and all
                            // the updates share it. The commit after the loop makes them permanent
                            // together.
                            dbHelper.BeginTransaction();

                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // Selects the Ids of rows whose name column matches any of values. For
                            // name "Code" and values {"A","B"}, the Ids of the rows with those
                            // codes come back.
                            string[] ids = manager.GetProperties(name, values, ticketmoneyListEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameter);
                                // Uses the single-pair SetProperty overload. The counts add up
                                // across Ids.
                                result += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commit happens only after every Id has been updated and logged.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exTransaction)
                        {
                            // Undoes every update made in this call. Log entries already written
                            // through the user-center connection are outside this transaction and
                            // remain.
                            dbHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">相应字段值</param>
        /// <param name="parameters">更新属性</param>
        /// <returns>所求属性值</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();

                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            string[] ids = null; //取相应的 Id值
                            // The comparison lowercases name, so "Id", "ID" and "id" all skip the
                            // lookup and treat values as the Ids themselves. Any other column name
                            // goes through GetProperties first.
                            if (name.ToLower() != "id") //如果是Id，则不处理（主要是取值replace）
                            {
                                ids = manager.GetProperties(name, values, ticketmoneyListEntity.FieldId);
                            }
                            else
                            {
                                // Converts each value with ToString and keeps nulls as null. For
                                // values {5, "7", null} the ids become {"5", "7", null}, and the
                                // null entry is then passed on to GetUpdateLog and SetProperty as
                                // it is.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters); //获取每条记录的更新日志
                                // Affected counts accumulate across the Ids within the transaction
                                // begun above.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // All updates commit together; an exception in any of them sends
                            // control to the rollback below.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exTransaction)
                        {
                            dbHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region SetBatchProperties
        /// <summary>
        /// 批量更新数据
        /// </summary>
		/// <param name="userInfo">当前用户</param>
		/// <param name="ids">源数据主键数组</param>
		/// <param name="updateField">需要更新的目标列名</param>
		/// <param name="updateValues">更新主键对应的值</param>
		/// <returns>更新记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace lists ids and values side by side; string.Join throws here if either array
            // is null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in ("
                + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");


            int result = 0;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    // A start entry for the batch, written before any validation. It is separate
                    // from the per-row entries written inside the loop.
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);

                            // Ids and values are paired by position, so the arrays must have the
                            // same length. Three ids with two values throws here, after the
                            // business connection is opened but before the transaction begins.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception bex = new Exception("源键值数组与更新键值数组数量不符");
                                // The mismatch exception is written to the exception log here. It
                                // then passes through both catch blocks below, each of which logs
                                // it again before rethrowing.
                                BaseExceptionManager.LogException(dbCenter, userInfo, bex);
                                throw bex;
                            }
                            // The transaction starts only after the length check, so every update
                            // in the loop shares it.
                            dbHelper.BeginTransaction();

                            // i walks updateValues in step with the foreach over ids. For ids
                            // {"10","11"} and values {"x","y"}, row 10 gets x and row 11 gets y in
                            // updateField.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The change description is taken for the single pair before the
                                // update writes it.
                                string log = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), 
                                    "更新(id:" + id + ")：" + log);
                                i++;
                            }

                            // Commits the batch once every pair has been written and logged.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exTransaction)
                        {
                            dbHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
		/// <param name="userInfo">当前用户</param>
		/// <param name="codes">源编号数组</param>
		/// <param name="updateField">需要更新的目标列名</param>
		/// <param name="updateValues">更新编码对应的值</param>
		/// <returns>更新记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in ("
                + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");


            int result = 0;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            
                            // No length check is made in this method. If updateValues is shorter
                            // than codes, updateValues[i] throws IndexOutOfRangeException inside
                            // the transaction and the catch rolls back the batch. Extra values
                            // beyond the number of codes are ignored.
                            dbHelper.BeginTransaction();

                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates by code directly, without resolving an Id and without
                                // building a change description. The log entry records the code,
                                // the field and the new value instead.
                                result += manager.SetProperty(new KeyValuePair<string, object>(ticketmoneyListEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, 
                                    updateValues[i]));
                                BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }

                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exTransaction)
                        {
                            dbHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

		#region GetProperties
		/// <summary>
        /// 取多个值
		/// </summary>
		/// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值</param>
		/// <param name="targetField">要获取属性的字段</param>
		/// <returns>分号分隔的字符串</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace renders the condition as an in-list; a null values array throws here
            // before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] result;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // Returns the manager's string array as it stands. Nothing here joins
                            // it into a single string.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
		/// 取多个值
		/// </summary>
		/// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">第一个为条件字段，后面为值，与条件是它用in 关系，即 col in (1,2,3,4)</param>
		/// <param name="targetField">要获取属性的字段</param>
		/// <returns>分号分隔的字符串</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] result;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // The list form of the condition is forwarded unchanged to the
                            // manager.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region Add
        /// <summary>
		/// 新增实体
		/// </summary>
		/// <param name="userInfo">用户</param>
		/// <param name="entity">值</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
		/// <returns>成功标识</returns>
        public string Add(BaseUserInfo userInfo, ticketmoneyListEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Starts empty. After a successful insert it holds the key that AddEntity returns.
            string result = string.Empty;
            // statusCode is cleared first. statusMessage is only assigned after the insert
            // succeeds, which satisfies the out-parameter rule because every other path throws.
            statusCode = string.Empty;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // A single insert with no transaction begun here.
                            result = manager.AddEntity(entity);
                            // The status code is the enum member's name as text. Its message text
                            // comes from the manager's GetStateMessage for that code.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Logged after the insert, so the entry can carry the new key.
                            BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), 
                                "新增，Id（" + result + ")");
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
		#endregion

		#region Update
        /// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="userInfo">用户</param>
		/// <param name="entity">值</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
		/// <returns>成功标识</returns>
        public int Update(BaseUserInfo userInfo, ticketmoneyListEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Declared at method scope but only filled inside the inner block, just before the
            // update.
            string log = string.Empty;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // Builds the change text from the entity before UpdateEntity writes
                            // it, so any stored values it compares against are still the old ones.
                            log = manager.GetUpdateLog(entity);
                            // result is the manager's affected count. No check is made on it, so a
                            // count of 0 still leads to an OKUpdate status.
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The log entry names the row by entity.Id and appends the change text
                            // built above.
                            BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），"
                                + log);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
		#endregion

		#region SetDeleted
		/// <summary>
		/// 设置删除标识（逻辑删除）
		/// </summary>
		/// <param name="userInfo">用户</param>
		/// <param name="id">主键</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    // Unlike the update methods, the delete marking is logged before the change is
                    // attempted. An entry therefore exists even when SetDeleted then fails.
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
						    ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // Passes false as the second argument of the manager's SetDeleted, as
                            // SetDeleted03 and the batch deletes also do.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
		}

		/// <summary>
		/// 设置删除标识（逻辑删除）
		/// </summary>
		/// <param name="userInfo">用户</param>
		/// <param name="parameter">条件</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated here and again in the log entry below; a
            // null Value throws before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
						    ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // Uses the one-argument SetDeleted overload with the caller's
                            // condition, unlike SetDeleted01 and 03, which also pass false.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
		}

		/// <summary>
		/// 设置删除标识（逻辑删除）
		/// </summary>
		/// <param name="userInfo">用户</param>
		/// <param name="parameters">参数</param>
		/// <returns>影响行数</returns>
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    // The full parameter list is written to the operation log before the change is
                    // attempted.
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
						    ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // The parameter list and false go to the manager; no transaction is
                            // begun in this method.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
		}

        /// <summary>
		/// 按编号置删除状态
		/// </summary>
		/// <param name="userInfo">当前用户</param>
		/// <param name="code">编号</param>
		/// <returns>影响行数</returns>
		public int SetDeletedByCode(BaseUserInfo userInfo, string code)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int result = 0;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // Builds an equality condition on the code column. Logging happens
                            // after this call, so only successful calls leave an entry, unlike the
                            // other SetDeleted overloads.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(ticketmoneyListEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception exTransaction)
                        {
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
		}
		#endregion

        #region BatchAdd
        /// <summary>
        /// 批量新增
        /// </summary>
		/// <param name="userInfo">当前用户</param>
		/// <param name="entities">多值</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
		/// <returns>影响行数</returns>
        public string BatchAdd(BaseUserInfo userInfo, ticketmoneyListEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction starts before the manager is built, so every
                            // AddEntity in the loop runs inside it.
                            dbHelper.BeginTransaction();
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            foreach (ticketmoneyListEntity entity in entities)
                            {
                                // result is overwritten on each pass, so after the loop it holds
                                // only the key of the last entity added. An empty array leaves it
                                // empty yet still commits and reports OKAdd.
                                result = manager.AddEntity(entity);
                                // Each insert gets its own log entry with its key. These entries
                                // stay in the log even if a later insert causes a rollback.
                                BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), 
                                    "Id（" + result + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Status values are set before the commit. If the commit throws, the
                            // catch rethrows and the caller receives the exception instead.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exTransaction)
                        {
                            // Undoes all inserts of this batch before the exception is logged and
                            // rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region BatchUpdate
        /// <summary>
        /// 批量更新
        /// </summary>
		/// <param name="userInfo">当前用户</param>
		/// <param name="entities">多值</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
		/// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, ticketmoneyListEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction begins before the loop, so all entity updates commit
                            // or roll back together.
                            dbHelper.BeginTransaction();
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            foreach (ticketmoneyListEntity entity in entities)
                            {
                                // The change text for each entity is taken before its own update.
                                string log = manager.GetUpdateLog(entity);
                                // Affected counts accumulate, so two entities each updating one
                                // row give 2.
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), 
                                    "Id：" + entity.Id + "，" + log); //Id是不会变的
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The batch is committed only after every entity has been updated and
                            // logged.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exTransaction)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        #endregion

        #region BatchSetDelete
        /// <summary>
        /// 批量设置删除标识
		/// </summary>
		/// <param name="userInfo">当前用户</param>
		/// <param name="ids">主键数组</param>
		/// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids："
               + string.Join(",", ids));
            int result = 0;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    // The whole Id list is logged once, before the transaction, and is not removed
                    // if the delete then fails.
                    BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), 
                        "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
						    ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // The transaction covers the single array call on the next line. All
                            // Ids are handed to the manager at once.
                            dbHelper.BeginTransaction();
                            // false is passed as the second argument, as in SetDeleted01.
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exTransaction)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 批量设置删除标识
		/// </summary>
		/// <param name="userInfo">当前用户</param>
        /// <param name="codes">编号数组</param>
		/// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code："
               + string.Join(",", codes));

            int result = 0;
            // Declared outside the using blocks but only assigned and read inside them.
            string[] ids = null;
            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // Codes are turned into Ids before the transaction begins, so this
                            // lookup is not part of it.
                            ids = manager.GetProperties(ticketmoneyListEntity.FieldCode, codes, ticketmoneyListEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // The delete marking runs on the resolved Ids, not on the codes.
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // Written after the commit and listing the resolved Ids rather than
                            // the codes. A failed delete leaves no entry here.
                            BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), 
                                "Id：" + string.Join(",", ids));
                        }
                        catch (Exception exTransaction)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region "表管理器没有提供的方法，可以这样手工添加" 

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="sSQL">sql条件语句</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableBySql(BaseUserInfo userInfo, string sSQL)
        {
            // Only the debug timing is recorded for this call. No text trace and no operation-log
            // entry are written.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            DataTable result = null;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    // The manager is built on the user-center helper, not a business helper. sSQL
                    // therefore runs against the user-center database, and no business connection
                    // is opened in this method.
                    ticketmoneyListManager manager = new ticketmoneyListManager(dbCenter, userInfo);
                    // sSQL is passed to the manager as given.
                    result = manager.GetDataTableBySql(sSQL);
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion
        #region "卡充值"

        /// <summary>
        /// 卡充值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>返回id值</returns>
        public string CardAddMoney(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
            cardEntity cardEntity, List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<ticketpaywayEntity> ticketpaywayEntityLst,
            tPayInfoEntity tPayInfoEntity
            , out string statusCode, out string statusMessage)
        {
            // Records a card recharge in one business transaction. It updates the order main row,
            // adds money-list rows and payway rows tagged with the next operate order, updates the
            // card, and for mobile payway types checks and links the payment record. There is no
            // debug timing or text trace. statusCode stays empty on any early return, even when
            // result already holds a key from a rolled-back insert, so only statusCode tells
            // success apart.
            string result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Everything below up to CommitTransaction shares this transaction.
                            // Each early return rolls it back first.
                            dbHelper.BeginTransaction();
                            var upResult = 0;
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(dbHelper, userInfo);
                            // The order main update must affect exactly one row. Both 0 and 2
                            // affected rows stop the recharge.
                            upResult = tpaidformainManager.Update(tpaidformainEntity);
                            if (upResult != 1)
                            {
                                dbHelper.RollbackTransaction();
                                // The failure is recorded in the operation log with the order Id.
                                // The helper is then closed and the method returns; the finally
                                // block below closes it again on the way out.
                                BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "更新主信息", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "修改，Id（" + tpaidformainEntity.Id + ")");
                                dbHelper.Close();
                                return result;
                            }
                            // ISNULL makes an order with no payway rows read as 1, so the first
                            // recharge for an order gets operate order 2. An order whose highest
                            // operateOrder is 3 gets 4. The order Id is concatenated into the
                            // statement text.
                            var maxWinDt = dbHelper.Fill("select  ISNULL(max(operateOrder),1)as operateOrder from ticketpayway where orderno=" + tpaidformainEntity.Id);
                            // A missing or empty result rolls back and returns without an
                            // operation-log entry.
                            if (maxWinDt == null || maxWinDt.Rows.Count == 0)
                            {
                                dbHelper.RollbackTransaction();
                                dbHelper.Close();
                                return result;
                            }
                            // The single returned value is parsed to an int before the increment
                            // below.
                            var winCnt = ConvertUtil.ToInt32(maxWinDt.Rows[0][0].ToString());
                            winCnt++;
                            ticketmoneyListManager ticketmoneyListManager = new ticketmoneyListManager(dbHelper, userInfo);
                            for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                            {
                                // Every money-list row of this recharge carries the same operate
                                // order as the payway rows added below, which ties the two sets
                                // together for this order.
                                ticketmoneyListEntityLst[i].OperateOrder = winCnt;
                                // result now holds the key of the last money-list row added.
                                result = ticketmoneyListManager.AddEntity(ticketmoneyListEntityLst[i]);
                                BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "新增充值消费记录表实体", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "新增，Id（" + result + ")");
                            }
                            cardManager cardManager = new cardManager(dbHelper, userInfo);
                             // The card update must also affect exactly one row. A failure here
                             // rolls back the money-list inserts already made, although result
                             // still holds the last of their keys.
                             upResult = cardManager.UpdateEntity(cardEntity);
                            if (upResult != 1)
                            {
                                dbHelper.RollbackTransaction();
                                BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "更新卡信息", System.Reflection.MethodBase.GetCurrentMethod(),
                                   "修改，Id（" + cardEntity.Id + ")");
                                dbHelper.Close();
                                return result;
                            }

                            //移动支付会更新2个表一个类型表，一个数量表
                            ticketpaywayManager ticketpaywayManager = new ticketpaywayManager(dbHelper, userInfo);
                            // Each payway row is added in turn. Mobile payway types get extra
                            // checks inside the loop, and any failed check rolls back the whole
                            // recharge.
                            for (int i = 0; i < ticketpaywayEntityLst.Count; i++)
                            {
                                ticketpaywayEntityLst[i].OperateOrder = winCnt;
                                // result is replaced by this payway row's key, which is what Payid
                                // is set to further down.
                                result = ticketpaywayManager.AddEntity(ticketpaywayEntityLst[i]);
                                BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "新增现金付款记录实体", System.Reflection.MethodBase.GetCurrentMethod(), 
                                    "新增，Id（" + result + ")");
                                // Checks whether the payway type Id is one of the mobile payment
                                // names listed in the query. Other types skip the checks and the
                                // linking below. The type Id is concatenated into the statement.
                                var dt = dbHelper.Fill("select * from t_PayWay where (Name = '微信' or Name='支付宝' or Name='微信会员钱包') and id=" + ticketpaywayEntityLst[i].TPayWayid);
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    // Requires a t_PayInfo row with orderno 0, PayStatus 3 and the
                                    // code from tPayInfoEntity, bound as a parameter. Without such
                                    // a row the whole recharge is rolled back.
                                    var vtDt = dbHelper.Fill("select 1 from t_PayInfo where orderno=0 and PayStatus=3 and  code=" + dbHelper.GetParameter("Code"),
                                        new IDbDataParameter[] { dbHelper.MakeParameter("Code", tPayInfoEntity.Code) });
                                    if (vtDt == null || vtDt.Rows.Count <= 0)
                                    {
                                        dbHelper.RollbackTransaction();
                                        BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "移动支付没有对应的支付记录", System.Reflection.MethodBase.GetCurrentMethod(),
                                            "移动支付没有对应的支付记录");
                                        dbHelper.Close();
                                        return result;
                                    }
                                    // Re-reads the payway row just added, by its code, within the
                                    // same transaction. Only whether the result is null is used.
                                    var ticketPayway = ticketpaywayManager.GetEntityByCode(ticketpaywayEntityLst[i].Code);
                                    if (ticketPayway == null)
                                    {
                                        dbHelper.RollbackTransaction();
                                        BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "获取新增的支付记录主表实体", System.Reflection.MethodBase.GetCurrentMethod(),
                                            "获取新增，Id（" + result + ")");
                                        dbHelper.Close();
                                        return result;
                                    }
                                     var payManager = new tPayInfoManager(dbHelper, userInfo);
                                    // Links the payment record to the payway row just inserted.
                                    // The same tPayInfoEntity is used for every mobile payway in
                                    // the list, so with two such rows its Payid ends up holding
                                    // the second row's key.
                                    tPayInfoEntity.Payid = ConvertUtil.ToInt32(result);
                                  upResult = payManager.UpdateEntity(tPayInfoEntity);
                                    // The payment record update must affect exactly one row, like
                                    // the order and card updates.
                                    if (upResult != 1)
                                    {
                                        dbHelper.RollbackTransaction();
                                        BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "更新移动支付", System.Reflection.MethodBase.GetCurrentMethod(), 
                                            "新增，Id（" + result + ")");
                                        dbHelper.Close();
                                        return result;
                                    }
                                }
                            }
                            // Commit happens only after every check passed. statusCode becomes
                            // OKAdd afterwards, while statusMessage stays empty even on success.
                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception exTransaction)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 卡充值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>返回id值</returns>
        public string CardAddMoney(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
            cardEntity cardEntity, List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<ticketpaywayEntity> ticketpaywayEntityLst,
            List<tPayInfoEntity> tPayInfoEntityLst
            , out string statusCode, out string statusMessage)
        {
            // Follows the other overload up to the card update. The payway and payment records
            // already exist here, so they are updated to point at this order instead of being
            // inserted and checked.
            string result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            var upResult = 0;
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(dbHelper, userInfo);
                            // The order main update must affect exactly one row here as well, or
                            // the recharge rolls back and returns with an empty statusCode.
                            upResult = tpaidformainManager.Update(tpaidformainEntity);
                            if (upResult != 1)
                            {
                                dbHelper.RollbackTransaction();
                                BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "更新主信息", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "修改，Id（" + tpaidformainEntity.Id + ")");
                                dbHelper.Close();
                                return result;
                            }
                            // Same operate-order derivation as the single-payment overload: the
                            // highest value for the order plus one, so an order with no rows gives
                            // 2.
                            var maxWinDt = dbHelper.Fill("select  ISNULL(max(operateOrder),1)as operateOrder from ticketpayway where orderno=" + tpaidformainEntity.Id);
                            if (maxWinDt == null || maxWinDt.Rows.Count == 0)
                            {
                                dbHelper.RollbackTransaction();
                                dbHelper.Close();
                                return result;
                            }
                            var winCnt = ConvertUtil.ToInt32(maxWinDt.Rows[0][0].ToString());
                            winCnt++;
                            ticketmoneyListManager ticketmoneyListManager = new ticketmoneyListManager(dbHelper, userInfo);
                            for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                            {
                                ticketmoneyListEntityLst[i].OperateOrder = winCnt;
                                // result keeps the last money-list key, or stays empty when the
                                // list is empty.
                                result = ticketmoneyListManager.AddEntity(ticketmoneyListEntityLst[i]);
                                BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "新增充值消费记录表实体", System.Reflection.MethodBase.GetCurrentMethod(), 
                                    "新增，Id（" + result + ")");
                            }
                            cardManager cardManager = new cardManager(dbHelper, userInfo);
                          // The card update must affect exactly one row, or the money-list inserts
                          // above are rolled back.
                          upResult = cardManager.UpdateEntity(cardEntity);
                            if (upResult != 1)
                            {
                                dbHelper.RollbackTransaction();
                                BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "更新卡信息", System.Reflection.MethodBase.GetCurrentMethod(), 
                                    "修改，Id（" + cardEntity.Id + ")");
                                dbHelper.Close();
                                return result;
                            }

                            //移动支付会更新2个表一个类型表，一个数量表
                            ticketpaywayManager ticketpaywayManager;
                            for (int i = 0; i < ticketpaywayEntityLst.Count; i++)
                            {
                                // Each payway row is tied to this order and given the shared
                                // operate order, then updated. The Update return value is ignored,
                                // so an update that matches no row does not stop the recharge.
                                ticketpaywayEntityLst[i].Orderno = tpaidformainEntity.Id;
                                ticketpaywayEntityLst[i].OperateOrder = winCnt;
                                // A new manager is created for each row on the same helper and
                                // transaction.
                                ticketpaywayManager = new ticketpaywayManager(dbHelper, userInfo);
                                ticketpaywayManager.Update(ticketpaywayEntityLst[i]);
                            }
                            for (int i = 0; i < tPayInfoEntityLst.Count; i++)
                            {
                                // Payment records only get their order number set here. Payid and
                                // the other fields are written as the caller supplied them, and
                                // the Update result is not checked.
                                tPayInfoEntityLst[i].Orderno = tpaidformainEntity.Id;
                                var payManager = new tPayInfoManager(dbHelper, userInfo);
                                payManager.Update(tPayInfoEntityLst[i]);
                            }
                            // statusCode is set after the commit; statusMessage remains empty, as
                            // in the other overload.
                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception exTransaction)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// 批量更新数据(带日志记录)
        /// </summary>
		/// <param name="userInfo">当前用户</param>
		/// <param name="entities">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
		/// <returns>影响行数</returns>
        public int BatchUpdate2(BaseUserInfo userInfo, ticketmoneyListEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace names the method as BatchUpdate, the same text the plain batch update
            // writes.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            var manager = new ticketmoneyListManager(dbHelper, userInfo);
                            // A second manager writes the cur copy of each row on the same
                            // connection and transaction.
                            var curManager=new ticketmoneyListCurManager(dbHelper, userInfo);
                            foreach (ticketmoneyListEntity entity in entities)
                            {
                                ticketmoneyListCurEntity curEntity = new ticketmoneyListCurEntity();
                                // GetCopy fills the cur entity from the main entity before the
                                // main update, so the copy reflects the values as passed in.
                                curEntity.GetCopy(entity);
                                string log = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                // The cur update's count is not added to result, so result
                                // reflects only main-table rows.
                                curManager.UpdateEntity(curEntity);
                                BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), 
                                    "Id：" + entity.Id + "，" + log); //Id是不会变的
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Main and cur updates for all entities commit together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exTransaction)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region "cur 添加"

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">值</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>成功标识</returns>
        public string Add2(BaseUserInfo userInfo, ticketmoneyListEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string result = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction covers both the main insert and the cur insert, so
                            // both stay or neither does.
                            dbHelper.BeginTransaction();
                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            result = manager.AddEntity(entity);

                            ticketmoneyListCurManager curManager= new ticketmoneyListCurManager(dbHelper, userInfo);
                            var curEnt = new ticketmoneyListCurEntity();
                            // The cur entity is copied from the same input entity, before any of
                            // its values are changed by the calls below.
                            curEnt.GetCopy(entity);
                            // The cur row's key is discarded. The method returns the main row's
                            // key.
                            curManager.AddEntity(curEnt);

                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(dbCenter, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(),
                                "新增，Id（" + result + ")");
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exTransaction)
                        {
                            // Rolls back only when the helper reports an open transaction. This
                            // covers failures raised by Open, before BeginTransaction has run.
                            if(dbHelper.InTransaction) dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbCenter, userInfo, exTransaction);
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        #endregion



        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ticketmoneyListEntityLst">值</param>
        /// <param name="Update_tCardResCountEntityLst">卡数量</param>
        /// <param name="tbticketsaleEntity">售票预约主表</param>
        /// <param name="listEntity">详细表</param>
        /// <param name="paylist">支付方式列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>成功标识</returns>
        public string Add(BaseUserInfo userInfo, List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<tCardResCountEntity> Update_tCardResCountEntityLst, tbticketsaleEntity tbticketsaleEntity,
            List<tbticketsaleListEntity> listEntity, List<ticketpaywayEntity> paylist, ticketkindEntity ticketkind, List<RentRecordListEntity> 租赁列表, List<string> UpdateLst, List<tFenSoldalixRecordEntity> tFenSoldalixRecordEntityLst,
            out string statusCode, out string statusMessage)
        {
            // Issues tickets in one business transaction. It inserts money-list rows, updates card
            // resource counts, adds rent records, marks sale and detail rows as picked up, settles
            // or adds payway rows, recomputes validity dates for day-type tickets, records split
            // entries and finally runs caller-supplied statements. There is no debug timing or
            // text trace, and unlike the other methods neither catch block writes to the exception
            // log.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();

                            #region 写票数据
                            // Reads validity from the first card resource count entry, so that
                            // list must have at least one entry with both dates set. Otherwise an
                            // exception here rolls everything back. sd1 and ed1 are the values
                            // later written back for day-type tickets.
                            DateTime sd1 = Update_tCardResCountEntityLst[0].ValidDateTimeBegin.Value;
                            DateTime ed1 = Update_tCardResCountEntityLst[0].ValidDateTimeEnd.Value;
                            // now is captured once so every time derived from it in this call
                            // agrees.
                            DateTime now = DateTime.Now;

                            ticketmoneyListManager manager = new ticketmoneyListManager(dbHelper, userInfo);
                            for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                            {
                                // result keeps the key of the last money-list row. An empty list
                                // leaves it empty.
                                result = manager.AddEntity(ticketmoneyListEntityLst[i]);
                            }
                            tCardResCountManager tCardResCountManager = new tCardResCountManager(dbHelper, userInfo);
                            for (int i = 0; i < Update_tCardResCountEntityLst.Count; i++)
                            {
                                // The return values of these updates are not checked.
                                tCardResCountManager.Update(Update_tCardResCountEntityLst[i]);
                            }
                            RentRecordListManager rentRecordListManager = new RentRecordListManager(dbHelper, userInfo);
                            // 租赁列表, tFenSoldalixRecordEntityLst and UpdateLst are iterated without
                            // a null check, unlike tbticketsaleEntity, listEntity and paylist.
                            // Passing null for any of these three lists throws and rolls back.
                            foreach (var item in 租赁列表)
                            {
                                rentRecordListManager.AddEntity(item);
                            }

                            if (tbticketsaleEntity != null)
                            {
                                tbticketsaleManager tbticketsaleManager = new tbticketsaleManager(dbHelper, userInfo);
                                tbticketsaleManager.Update(tbticketsaleEntity);
                                // Sets the pickup time on the order main row only while it is
                                // still null, so repeated pickups keep the first time.
                                dbHelper.ExecuteNonQuery("update tpaidfor_main set GetTicketTime=getdate() where GetTicketTime is null and id =" + tbticketsaleEntity.Orderno);
                            }
                            if (listEntity != null)
                            {
                                for (int i = 0; i < listEntity.Count; i++)
                                {
                                    // A new manager is created for each sale detail item.
                                    tbticketsaleListManager tbticketsaleListManager = new tbticketsaleListManager(dbHelper, userInfo);
                                    tbticketsaleListManager.Update(listEntity[i]);
                                    // Marks the card as used. Usedate comes from Checkdate's
                                    // default string form, UseUser and cardno are bound as
                                    // parameters, and bodate takes the date part only: style 21
                                    // gives yyyy-mm-dd hh:mi:ss.mmm and varchar(10) keeps the
                                    // first ten characters.
                                    dbHelper.ExecuteNonQuery("update card set Usedate ='" + listEntity[i].Checkdate.ToString() + "',UseUser=" + dbHelper.GetParameter("UseUser") + ",bodate =convert(varchar(10),getdate(),21) where  cardno =" + dbHelper.GetParameter("Code"),
                                        new IDbDataParameter[] { dbHelper.MakeParameter("UseUser", listEntity[i].UseUser), dbHelper.MakeParameter("Code", listEntity[i].Code) });
                                    //更新门票取票数量
                                    dbHelper.ExecuteNonQuery("update tb_ticketsale_detail set GetNum =GetNum+1  where tb_ticketsale_detail_id=" + dbHelper.GetParameter("DetailId") + " and tb_ticketsale_id=" + dbHelper.GetParameter("SaleId"),
                                        new IDbDataParameter[] { dbHelper.MakeParameter("DetailId", listEntity[i].Tb_ticketsale_List_id), dbHelper.MakeParameter("SaleId", listEntity[i].Tb_ticketsale_id) });
                                    // Records the pickup on card_BiaoXian. bodate uses
                                    // Checkdate.Value, so a null Checkdate throws here and rolls
                                    // back the whole call.
                                    dbHelper.ExecuteNonQuery("update card_BiaoXian set Usedate ='" + listEntity[i].Checkdate.ToString() + "',prtstate ='已取票',bodate ='" + listEntity[i].Checkdate.Value.ToString("yyyy-MM-dd HH:mm:ss") + "' where  cardno =" + dbHelper.GetParameter("Code"),
                                        new IDbDataParameter[] { dbHelper.MakeParameter("Code", listEntity[i].Code) });
                                }
                            }
                            if (paylist != null && paylist.Count > 0)
                            {
                                var srMrg = new ticketpaywayManager(dbHelper, userInfo);
                                for (int i = 0; i < paylist.Count; i++)
                                {
                                    // Rows that already have an Id are changed in place. Rows
                                    // without one are new and are added through AddEntity2.
                                    if (paylist[i].Id != null)
                                    {
                                        if (paylist[i].UseDate == null)
                                        {
                                            // When UseDate is null, the item's JieSuanMoney and
                                            // Rec_money are subtracted from the stored row. For a
                                            // stored 100 and an item value of 30, the column
                                            // becomes 70.
                                            dbHelper.ExecuteNonQuery("update ticketpayway set JieSuanMoney=JieSuanMoney-" + paylist[i].JieSuanMoney + ",Rec_money=Rec_money-" + paylist[i].Rec_money + " where id =" + paylist[i].Id);
                                        }
                                        else
                                        {
                                            // Otherwise only the stored UseDate is set to the
                                            // item's value.
                                            dbHelper.ExecuteNonQuery("update ticketpayway set UseDate ='" + paylist[i].UseDate + "' where id =" + paylist[i].Id);
                                        }
                                    }
                                    else
                                    {
                                        srMrg.AddEntity2(paylist[i]);
                                    }
                                }
                                // This validity step sits inside the paylist block, so it runs
                                // only when paylist has entries, and ticketkind is only read in
                                // that case.
                                if (ticketkind.TicketDaysType == 1)
                                {
                                    if (ticketkind.ValidDateType == 0)
                                    {
                                        // Keeps ed1's time of day but moves it to today and adds
                                        // TicketDays - 1 days. With ed1 at 17:30 and TicketDays 3,
                                        // the end becomes today at 17:30 plus two days, while sd1
                                        // stays as read from the count entry. TicketDays 1 ends
                                        // today.
                                        ed1 = ConvertUtil.ToDateTime(now.ToString("yyyy-MM-dd") + " " + ed1.ToString("HH:mm:ss")).AddDays(ConvertUtil.ToDouble(ticketkind.TicketDays - 1));
                                    }
                                    else
                                    {
                                        // Any other ValidDateType takes fixed dates from the
                                        // ticket kind. .Value throws if either date is unset.
                                        sd1 = ticketkind.ValidDateBegin.Value;
                                        ed1 = ticketkind.ValidDateEnd.Value;
                                    }

                                    // Parameter for the switch from sold to picked up. The three
                                    // statements after it each build their own Cardno parameter.
                                    IDbDataParameter[] cardnoParameters = new IDbDataParameter[] { dbHelper.MakeParameter("Cardno", Update_tCardResCountEntityLst[0].Cardno) };
                                    // Only rows still in the sold state switch to picked up, so a
                                    // second run changes nothing.
                                    dbHelper.ExecuteNonQuery("update card_BiaoXian set prtstate='已取票',Usedate =getdate(),bodate='" + now.ToString("yyyy-MM-dd HH:mm:ss") + "'  where  prtstate='已售票'  and   cardno=" + dbHelper.GetParameter("Cardno"), cardnoParameters);
                                    // The same sd1 and ed1 are written to card, t_CardNoAndPeople
                                    // and t_Card_ResCount. Each statement filters by the first
                                    // count entry's order, the card number and the ticket kind Id,
                                    // which keeps the validity of the three tables in step.
                                    dbHelper.ExecuteNonQuery("update card set starttime ='" + sd1 + "',endtime='" + ed1 + "' where orderno =" + Update_tCardResCountEntityLst[0].Orderno + " and cardno =" + dbHelper.GetParameter("Cardno") + " and kind_no =" + ticketkind.Id + "", new IDbDataParameter[] { dbHelper.MakeParameter("Cardno", Update_tCardResCountEntityLst[0].Cardno) });
                                    dbHelper.ExecuteNonQuery("update t_CardNoAndPeople set BeginDate ='" + sd1 + "',EndDate='" + ed1 + "' where orderno =" + Update_tCardResCountEntityLst[0].Orderno + " and cardno =" + dbHelper.GetParameter("Cardno") + " and Kind_No =" + ticketkind.Id + "", new IDbDataParameter[] { dbHelper.MakeParameter("Cardno", Update_tCardResCountEntityLst[0].Cardno) });
                                    dbHelper.ExecuteNonQuery("update t_Card_ResCount set ValidDateTimeBegin ='" + sd1 + "',ValidDateTimeEnd='" + ed1 + "' where orderno =" + Update_tCardResCountEntityLst[0].Orderno + " and cardno =" + dbHelper.GetParameter("Cardno") + " and KindNo =" + ticketkind.Id + "", new IDbDataParameter[] { dbHelper.MakeParameter("Cardno", Update_tCardResCountEntityLst[0].Cardno) });
                                }
                            }
                            #endregion
                            #region 记录订单分账记录
                            // Split records are added one at a time on the same helper and
                            // transaction.
                            tFenSoldalixRecordManager tfzr = new tFenSoldalixRecordManager(dbHelper, userInfo);
                            foreach (var item in tFenSoldalixRecordEntityLst)
                            {
                                 tfzr.Add(item);
                            }
                            #endregion 
                            // Each string in UpdateLst runs as a statement in the transaction,
                            // after all other writes. A failing one rolls back everything above.
                            foreach (var item in UpdateLst)
                            {
                                dbHelper.ExecuteNonQuery(item);
                            }
                            // Status values are set just before the commit; the message comes from
                            // the money-list manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exTransaction)
                        {
                            // Rolls back only if a transaction is open, then rethrows without
                            // writing to the exception log.
                            if(dbHelper.InTransaction) dbHelper.RollbackTransaction();
                           
                            throw exTransaction;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch also only rethrows; the user-center connection is used for
                    // nothing in this method except being opened and closed.
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            return result;
        }
    }
}
