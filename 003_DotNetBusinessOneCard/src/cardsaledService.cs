/*
 * Serves the cardsaled records as a WCF service: table, page, entity and column-value reads,
 * column updates, entity add and update, deletion-flag setting, and batch forms of these. Each
 * public method follows the same path. It starts a debug timer and writes a text log line. It then
 * opens a user-centre connection, used only for audit entries and exception logging, and a
 * separate business connection for the card data. It delegates to a cardsaledManager built on the
 * business connection (DbLogic when paging), then closes both connections in finally blocks and
 * stops the timer. Exceptions are logged and rethrown, and IncludeExceptionDetailInFaults sends
 * their details to WCF clients.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.ServiceModel;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
	/// cardsaled
	/// 接口服务
	/// </summary>

    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]

    public class cardsaledService : MarshalByRefObject, IcardsaledService, IcardsaledServiceAuto
    {
        /// <summary>
        /// Service name written into every BaseLogManager audit entry this class adds, next to a
        /// per-method action label that tells the overloads apart in the audit trail.
        /// </summary>
        private string serviceName = "cardsaled";
        /// <summary>
        /// Connection string for the user-centre database, read once per service instance. Every
        /// method opens dbHelper with it and uses that connection only for audit entries and
        /// exception logging, never for cardsaled rows.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database that holds the cardsaled table. Each method
        /// opens a second helper with it, and all reads and writes of card data, plus every
        /// transaction in this class, go through that second connection.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
      
        #region GetDataTable(根据条件获取数据表） + DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="values">条件值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable( BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

         	// The text log joins values with commas before any connection is opened. string.Join
         	// throws ArgumentNullException for a null array, so a null values argument fails here,
         	// after StartDebug but before any database work. userInfo must be non-null because
         	// RealName is read directly.
         	LogUtil.WriteLog(" User: "+userInfo.RealName+"，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")"  );
			
            // The named empty table is only an initial value. On success it is replaced by the
            // manager's result, and on failure the method throws, so a caller never receives this
            // placeholder.
            DataTable dt = new DataTable(cardsaledEntity.TableName);
            // Outer helper for the user-centre database, typed by UserCenterDbType. The using
            // block disposes it even when an exception leaves the method, after the finally block
            // below has already called Close.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-centre connection is opened before the business one because the
                    // audit entry just below and the exception logging in both catch blocks are
                    // written through it.
                    dbHelper.Open(UserCenterDbConnection);
                    // For reads the audit entry is written before the business query runs, so a
                    // query that later fails still leaves an entry recording the attempt.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // Second helper for the business database, typed by BusinessDbType, which can
                    // differ from the user-centre type. The two helpers are separate objects with
                    // separate Open and Close calls.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // Selects the rows whose fieldName column holds one of values, always
                            // ordered by the entity's sort-code column. This overload gives the
                            // caller no way to choose another order.
                            dt = cardsaledManager.GetDataTable(fieldName, values, cardsaledEntity.FieldSortCode);
                            // The table name is set again after the call, so the returned
                            // DataTable carries cardsaledEntity.TableName whatever name the
                            // manager gave it. A DataTable needs a name to be serialized back to a
                            // client.
                            dt.TableName = cardsaledEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Errors from the business work are recorded through the user-centre
                            // connection and rethrown. The rethrown exception then reaches the
                            // outer catch below, which records it again before it leaves the
                            // method.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on every path, success or exception,
                            // before control returns to the outer block.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures in opening the user-centre connection or writing the audit
                    // entry, as well as anything rethrown from the inner block, and logs them
                    // through dbHelper before rethrowing.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business connection, because the inner catch still
                    // needs it for logging.
                    dbHelper.Close();
                }
            }

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Reached only when no exception was thrown. EndDebug just above is likewise skipped
            // whenever the call fails.
            return dt;
        }
    
        /// <summary>
        /// 获取数据表
		/// 1表名，2主键名，3，4，5 条件，6，7排序及排序方向
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">选择列，NULL或空 选择全部</param>
        /// <param name="whereSql">条件，不带 where ，  NULL或空无条件</param>
        /// <param name="sort"></param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

         	// selectField, whereSql and sort are logged exactly as passed. A null argument is
         	// concatenated as an empty string, so it shows up as an empty gap in the line rather
         	// than failing.
         	LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：获取数据表02，返回DT："+selectField+"，条件："+whereSql+"，排序："+sort );
			
            // A null or empty sort falls back to the entity's sort-code column. For example, sort
            // = null and sort = "" both become cardsaledEntity.FieldSortCode, while any other text
            // is passed to the manager untouched.
            if (string.IsNullOrEmpty(sort))
            {
                sort = cardsaledEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(cardsaledEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit label differs per overload (01, 02, 03), so audit entries show
                    // which of the three GetDataTable forms served a request.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // whereSql is passed to the manager as condition text written without
                            // the WHERE keyword. Per the parameter notes above, null or empty
                            // means no condition, and a null or empty selectField returns every
                            // column.
                            dt = cardsaledManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = cardsaledEntity.TableName;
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }
      
        /// <summary>
        /// 获取所有数据（回调接口参数）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

         	// ConvertUtil.ParametersToString turns the condition list into text for this log line
         	// only. The list itself goes to the manager unchanged.
         	LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：获取数据表03，返回DT："+selectField+"，条件："+ConvertUtil.ParametersToString(parameters)+"，排序："+sort );
			
            // Same default as the second overload: an empty or null sort becomes the sort-code
            // column before the query is built.
            if (string.IsNullOrEmpty(sort))
            {
                sort = cardsaledEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(cardsaledEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // Conditions arrive as column/value pairs instead of SQL text. The
                            // manager takes selectField first, then parameters, then sort, which
                            // is a different order from this method's own parameter list.
                            dt = cardsaledManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = cardsaledEntity.TableName;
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 取分页数据表
		/// 1表名，2主键名，3，4，5 条件，6，7排序及排序方向
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页索引</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="selectField">选择列，默认选择全部</param>
        /// <param name="whereSql">条件，不带 where ，  NULL或空无条件</param>
        /// <param name="group">分组设置，NULL或空 无分组设置</param>
        /// <returns>数据表</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

         	// pageIndex is logged, but pageSize and group are not, so the text log alone cannot
         	// reconstruct the exact page request.
         	LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：取分页数据表01，分页取DT："+selectField+"，条件："+whereSql+"，排序："+sort+"，页："+pageIndex );
			
            DataTable dt = new DataTable(cardsaledEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit entry for the paged read, written before the query like the other
                    // reads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // Paging bypasses cardsaledManager and calls DbLogic directly with the
                            // table name and the Id column as key. sort is passed as given, with
                            // no default. recordCount is assigned only through this call; every
                            // other path out of the method throws, so the out parameter is always
                            // set on a normal return.
                            dt = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, cardsaledEntity.TableName, cardsaledEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // As in the other reads, the table name is forced to the entity's
                            // table name whatever DbLogic returned.
                            dt.TableName = cardsaledEntity.TableName;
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }
        #endregion

        #region GetEntity(根据Id获取实体) + cardsaledEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">关键字</param>
        /// <returns>实体</returns>
        public cardsaledEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The id is logged as text. A null id is concatenated as an empty string, so it does
            // not fail at this line.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：取实体01，获取实体 Id：" + id);
            // Stays null unless the manager's lookup assigns an entity. The result of an unknown
            // id is whatever the manager's GetEntity returns.
            cardsaledEntity cardsaledEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // Looks up the row by primary key through the business connection. The
                            // local variable shares its name with the entity type, which C#
                            // allows.
                            cardsaledEntity = cardsaledManager.GetEntity(id);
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return cardsaledEntity;
        }
        #endregion

        #region GetEntityByCode(根据实体编号获取实体) + cardsaledEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编码</param>
        /// <returns>实体</returns>
        public cardsaledEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Same shape as GetEntity, with the code logged in place of the id.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetEntityByCode，获取实体 Code：" + code);
            cardsaledEntity cardsaledEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit label for this lookup is fixed text, written before the lookup
                    // runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // Looks up the entity by its code column rather than its key. The
                            // manager decides what is returned when no row or several rows carry
                            // that code.
                            cardsaledEntity = cardsaledManager.GetEntityByCode(code);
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return cardsaledEntity;
        }
        #endregion

        #region GetIdByCode(根据编号获取Id) + string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 获取关键字
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编码</param>
        /// <returns>关键字</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The code is logged as text, and a null code becomes an empty gap in the line.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value. The compiler accepts this because every path that reaches
            // the return passes through the assignment below, and every other path throws.
            string returnValue;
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
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // Reads one column value. The condition pair is (Code column, code)
                            // and the target is the Id column, so for code = "C01" the manager is
                            // asked for the Id of the row whose Code is "C01".
                            returnValue = cardsaledManager.GetProperty(new KeyValuePair<string, object>(cardsaledEntity.FieldCode, code), cardsaledEntity.FieldId);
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region GetNameByCode(根据编号获取Name) + string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编码</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Same definite-assignment pattern as GetIdByCode: only the manager call below assigns
            // it.
            string returnValue;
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
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // Mirrors GetIdByCode with the target switched from the Id column to
                            // the Name column. Only the condition pair and the target field differ
                            // between these lookups.
                            returnValue = cardsaledManager.GetProperty(new KeyValuePair<string, object>(cardsaledEntity.FieldCode, code), cardsaledEntity.FieldName);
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returns whatever the manager produced for the Name column, with no further change.
            return returnValue;
           
        }
        #endregion

        #region GetNameById(根据Id获取Name) + string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 根据Id获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">关键字</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Id is logged as text before anything else runs.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string returnValue;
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
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // The condition is on the Id column here, so this mirrors
                            // GetNameByCode with the key field swapped from Code to Id.
                            returnValue = cardsaledManager.GetProperty(new KeyValuePair<string, object>(cardsaledEntity.FieldId, Id), cardsaledEntity.FieldName);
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region GetProperty(根据条件获取列值) + string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">关键字</param>
        /// <param name="targetField">目标列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both the id and targetField are logged, so the text log shows which column was read
            // for which row.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string returnValue;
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
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // targetField is any column name the caller chooses and is passed to
                            // the manager as given. The row is picked by matching id against the
                            // Id column.
                            returnValue = cardsaledManager.GetProperty(new KeyValuePair<string, object>(cardsaledEntity.FieldId, id), targetField);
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        /// <summary>
        /// 获取列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() is called directly, so a null Value raises
            // NullReferenceException here, before any connection is opened. Callers must supply a
            // non-null value.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnValue;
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
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // The single condition pair goes to the manager unchanged, and the one
                            // string it returns is passed back.
                            returnValue = cardsaledManager.GetProperty(parameter, targetField);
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        /// <summary>
        /// 获取列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The condition list is rendered by ConvertUtil for the log, the same helper used by
            // the list-based GetDataTable.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string returnValue;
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
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // Passes the whole condition list through unchanged and returns the
                            // single string the manager produces for targetField.
                            returnValue = cardsaledManager.GetProperty(parameters, targetField);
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        #endregion

        #region SetProperty(根据Id设置属性) + int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据Id设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">关键字</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Logs the id together with the rendered column/value pairs that are about to be
            // written.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Starts at zero. On success it holds the count the manager reports; on failure
            // nothing is returned because the exception propagates.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the reads, no audit entry is written before the work here. The entry
                    // below is added only after the update has succeeded.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // GetUpdateLog is called before SetProperty, so whatever it reads from
                            // the row reflects the state before the change. Swapping these two
                            // lines would make it read the already-updated row.
                            string updateLog = cardsaledManager.GetUpdateLog(id, parameters);
                            // No transaction is opened, so this update takes effect as a statement
                            // of its own on the business connection.
                            returnValue = cardsaledManager.SetProperty(id, parameters);
                            // The audit text combines the id with the change log captured before
                            // the write.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region SetProperty(根据条件设置属性) + int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性（根据条件）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">WHERE条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // ConvertUtil.ParametersToString renders both the single WHERE pair and the update
            // list, giving one log format for both.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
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
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            //（根据查询的 WHERE 条件 获取更新语句的日志）
                            string id = cardsaledManager.GetProperty(whereParameter, cardsaledEntity.FieldId);
                            // The WHERE pair has just been resolved to one Id through GetProperty,
                            // and both the change log and the update are keyed by that Id. Only
                            // rows carrying that Id are changed by this overload, whatever else
                            // matches the pair.
                            string updateLog = cardsaledManager.GetUpdateLog(id, parameters);
                            // Same before-then-write order as the id overload, with no
                            // transaction.
                            returnValue = cardsaledManager.SetProperty(id, parameters);
                            // The audit entry records the resolved Id rather than the original
                            // WHERE pair.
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 设置属性（根据条件）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">WHERE条件：多个条件是 AND 关系</param>
        /// <param name="parameters">参数：多个参数用逗号分开</param>
        /// <returns>受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both the WHERE list and the update list are rendered for the log line.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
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
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // Collects the Id of every row matching whereParameters, then updates
                            // those rows one at a time, so each row gets its own audit entry with
                            // its own change log.
                            string[] ids = cardsaledManager.GetProperties(whereParameters, cardsaledEntity.FieldId);
                            // No transaction surrounds this loop. If the third update throws, the
                            // first two stay applied and the exception propagates.
                            foreach (string id in ids)
                            {
                                // 获取更新日志
                                string updateLog = cardsaledManager.GetUpdateLog(id, parameters);
                                // returnValue sums the per-row counts. With ids {"1","2","3"} each
                                // updating one row, the method returns 3; with no matching rows
                                // the loop is skipped and 0 is returned.
                                returnValue += cardsaledManager.SetProperty(id, parameters);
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        /// <summary>
        /// 更新数据（数组单条件）（使用示例：更新Id是1，2，3的数那个的列值 SetProperty("id",new string[]{"1","2","3"}, new SqlParameter("模块名称", "新闻管理")）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">列名（例如：string name=Id）</param>
        /// <param name="values">条件数组（例如：目录主键数组）</param>
        /// <param name="parameter">更新语句（例如：模块名称 为'新闻管理'）</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // string.Join over object[] calls ToString on each element and turns null elements
            // into empty text. A null values array throws ArgumentNullException here.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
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
                            // The transaction begins before the manager is created and before the
                            // Id lookup, so the lookup and every update issued through
                            // dbHelperBusiness afterwards fall inside it.
                            dbHelperBusiness.BeginTransaction();
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // Turns the name/values condition into Ids even when name is already
                            // the Id column. For values that match no row, ids is empty, the loop
                            // does nothing and 0 is returned after the commit.
                            string[] ids = cardsaledManager.GetProperties(name, values, cardsaledEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // 获取更新日志
                                string updateLog = cardsaledManager.GetUpdateLog(id, parameter);
                                // Each row gets the same single column/value pair, and returnValue
                                // adds up the counts the manager reports.
                                returnValue += cardsaledManager.SetProperty(id, parameter);
                                // Audit entries go through dbHelper, while the transaction was
                                // begun only on dbHelperBusiness, so a later rollback is not
                                // applied to these entries.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after every row has been updated. A throw anywhere in
                            // the loop skips this line, and the catch below rolls back all the
                            // updates.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback runs before the exception is logged, undoing every update
                            // made through the business connection since BeginTransaction.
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 更新数据（数组单条件）（使用示例：更新Id是1，2，3的数那个的列值 SetProperty("id",new string[]{"1","2","3"},  myParameters＝（模块名称'新闻管理', 备注 'lifeisshort')）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">列名（例如：string name=Id）</param>
        /// <param name="values">条件数组（例如：目录主键数组）</param>
        /// <param name="parameters">更新语句（例如：模块名称 为'新闻管理'）</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Same log format as the single-pair overload, with the whole update list rendered.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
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
                            // As in the previous overload, the transaction covers the Id lookup
                            // and every update that follows.
                            dbHelperBusiness.BeginTransaction();
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // Assigned in exactly one branch below before the loop reads it.
                            string[] ids = null;
                            // A condition column named "id" in any letter case skips the lookup
                            // query, and the values themselves become the Ids. Any other name goes
                            // through GetProperties as in the previous overload. A null name
                            // throws here, inside the transaction, which the catch then rolls
                            // back.
                            if (name.ToLower() != "id")
                            {
                                ids = cardsaledManager.GetProperties(name, values, cardsaledEntity.FieldId);
                            }
                            else
                            {
                                // ConvertAll keeps length and order, and null elements stay null
                                // instead of failing on ToString. For example, values {5, null}
                                // gives ids {"5", null}, and both are then passed to GetUpdateLog
                                // and SetProperty.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            foreach (string id in ids)
                            {
                                // 获取更新日志
                                string updateLog = cardsaledManager.GetUpdateLog(id, parameters);
                                // Counts are summed across rows, as in the other multi-row
                                // overloads.
                                returnValue += cardsaledManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after every Id has been processed; any exception in
                            // the loop leads to the rollback below instead.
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 更新数据(数组对应更新)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">条件数组（关键字条件）</param>
        /// <param name="updateField">待更新的字段名</param>
        /// <param name="updateValues">待更新的数组值（与 ids 数组类型一样）</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both arrays are joined for the log line, so a null ids or updateValues throws
            // ArgumentNullException here, before any connection opens.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A start entry is written to the audit log before any validation, so even a
                    // batch rejected by the length check below leaves one.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. For 3 ids and 2 values the method throws here, before any row
                            // is touched and before the transaction starts.
                            if (ids.Length != updateValues.Length)
                            {
                                // The mismatch is raised as a plain Exception and passes through
                                // both catch blocks below on its way to the caller.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction starts only after the length check has passed.
                            dbHelperBusiness.BeginTransaction();
                            // valuesIndex walks updateValues in step with the foreach over ids.
                            // For ids {"a","b"} and updateValues {"x","y"}, row a gets x and row b
                            // gets y in updateField.
                            int valuesIndex = 0;
                            foreach (string id in ids)
                            {
                                // 获取更新日志
                                string updateLog = cardsaledManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[valuesIndex]));
                                returnValue += cardsaledManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[valuesIndex]));
                                // One audit entry per id, each carrying that row's own change log.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                valuesIndex++;
                            }
                            // Reached only when every pair has been applied; otherwise the catch
                            // rolls the whole batch back.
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 更新数据(数组对应更新)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">条件数组（关键字条件）</param>
        /// <param name="updateField">待更新的字段名</param>
        /// <param name="updateValues">待更新的数组值（与 codes 数组类型一样）</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both arrays are joined for the log, so null arrays fail here before any database
            // work.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // No audit entry is written before the work; one entry per code is added
                    // inside the loop.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // The transaction begins after the manager is created and before any
                            // statement is issued, so every update below falls inside it.
                            dbHelperBusiness.BeginTransaction();
                            int valuesIndex = 0;
                            // Codes are not turned into Ids first: each code is used directly as
                            // the condition pair on the Code column. Pairing with updateValues is
                            // by position with no length check, so a shorter updateValues throws
                            // IndexOutOfRangeException inside the transaction and the batch rolls
                            // back, while extra values are ignored.
                            foreach (string code in codes)
                            {
                                // No GetUpdateLog call is made on this path, so the audit text
                                // below records the code, field and new value but not the old
                                // value.
                                returnValue += cardsaledManager.SetProperty(new KeyValuePair<string, object>(cardsaledEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[valuesIndex]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[valuesIndex]);
                                // Advances in step with the foreach, pairing the next code with
                                // the next value.
                                valuesIndex++;
                            }
                            // Commits all the code-keyed updates together after the loop has
                            // finished.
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region GetProperties(根据条件获取属性数组) + string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 获取列数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">目标列</param>
        /// <returns>列值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The condition values and the target column are logged before the lookup.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit entry for the read, written before the query.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // Returns the targetField values of the rows whose fieldName is in
                            // values. SetProperty04, SetProperty05 and BatchSetDeleteByCodes make
                            // the same manager call to turn codes or other keys into Ids.
                            returnValue = cardsaledManager.GetProperties(fieldName, values, targetField);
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        /// <summary>
        /// 获取列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标列</param>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The condition list is rendered by ConvertUtil for the log line.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the query, as for the other reads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // Takes condition pairs instead of one column and a value list.
                            // SetProperty03 makes this same manager call to find the Ids it
                            // updates.
                            returnValue = cardsaledManager.GetProperties(whereParameters, targetField);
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

		#region  Add(新增实体) + string Add(BaseUserInfo userInfo, cardsaledEntity entity, out string statusCode, out string statusMessage)
		/// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">[返回值]cardsaledEntity 实体</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, cardsaledEntity entity, out string statusCode, out string statusMessage)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug( userInfo,  MethodBase.GetCurrentMethod());

            // Only the method name is logged; the entity's contents are not written to the text
            // log.
            LogUtil.WriteLog( " User: "+userInfo.RealName+"，服务："+serviceName+"，方法：Add" );
			
            // returnValue and statusCode start empty. statusMessage, an out parameter, is assigned
            // only after a successful add, which is enough because every other path throws.
            string returnValue = String.Empty;
            statusCode = String.Empty;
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
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // AddEntity returns the new row's key as a string, which is both
                            // returned to the caller and written into the audit text.
                            returnValue = cardsaledManager.AddEntity(entity);
                            // statusCode holds the enum member name of StatusCode.OKAdd as text,
                            // and the manager looks up the message for that text.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = cardsaledManager.GetStateMessage(statusCode);
                            // The audit entry is added only after the insert has succeeded,
                            // through the user-centre connection.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");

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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region  Update(更新实体) + int Update(BaseUserInfo userInfo, cardsaledEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">cardsaledEntity 实体</param>
        /// <returns></returns>
        public int Update(BaseUserInfo userInfo, cardsaledEntity entity, out string statusCode, out string statusMessage)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Only the method name is logged, as in Add.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            // Assigned inside the try, before the update, and then used in the audit text.
            string updateLog = String.Empty;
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
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);

                            // The change log is taken before UpdateEntity, so it reads the stored
                            // row as it was before this update.
                            updateLog = cardsaledManager.GetUpdateLog(entity);
                            // No transaction is used; returnValue is whatever count UpdateEntity
                            // reports.
                            returnValue = cardsaledManager.UpdateEntity(entity);
                            // Status text and message are built the same way as in Add, using
                            // OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = cardsaledManager.GetStateMessage(statusCode);
                            // The audit entry is written only after a successful update and is
                            // keyed by the entity's Id.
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region SetDeleted(根据Id置相应的数据删除状态) + int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 置相应的数据删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">关键字</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The id is logged before anything else, and a null id shows as an empty gap.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the flag is set, so a failed call still
                    // leaves one. The value-changing writes above log only after success.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // Passes false as the manager's second argument; its meaning is
                            // defined in the manager.
                            returnValue = cardsaledManager.SetDeleted(id, false);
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        /// <summary>
        /// 置相应的数据删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() runs in the text log here and again in the audit entry. A
            // null Value throws at this first one, before any connection opens.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the flag is set, like the id overload.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // Calls the manager's single-pair overload, which takes no flag
                            // argument, unlike the id and list overloads.
                            returnValue = cardsaledManager.SetDeleted(parameter);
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        /// <summary>
        /// 置相应的数据删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The list is rendered twice, once here and once in the audit entry below.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit entry with the rendered conditions, written before the work, as in the
                    // other SetDeleted overloads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // The condition list goes to the manager with the same false flag the
                            // id overload passes.
                            returnValue = cardsaledManager.SetDeleted(parameters, false);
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        /// <summary>
        /// 根据 cardsaledEntity.FieldCode 置相应的数据删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">实体编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The code is logged before any connection opens.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the other SetDeleted overloads, the audit entry here is written after
                    // the flag is set, so a failed call leaves none.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // The code is used directly as the condition on the Code column, with
                            // no Id lookup first. The result is the count the manager reports for
                            // that pair.
                            returnValue = cardsaledManager.SetDeleted(new KeyValuePair<string, object>(cardsaledEntity.FieldCode, code));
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region Batch BatchAdd(批量新增实体) + string BatchAdd(BaseUserInfo userInfo, cardsaledEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">[返回值]cardsaledEntity 实体</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, cardsaledEntity[] entities, out string statusCode, out string statusMessage)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Only the method name is logged; neither the number of entities nor their contents
            // appear.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：BatchAdd");
           
            // Holds only the key of the most recently added entity, because each pass overwrites
            // it. For three entities the method returns the third key, and for an empty array it
            // returns the empty string.
            string returnValue = String.Empty;
            statusCode = String.Empty;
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
                            // One transaction covers all inserts, so either every entity is added
                            // or, after any exception, none of them stays added.
                            dbHelperBusiness.BeginTransaction();
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            foreach (cardsaledEntity entity in entities)
                            {
                                returnValue = cardsaledManager.AddEntity(entity);
                                // Each insert gets its own audit entry through dbHelper, outside
                                // the transaction on dbHelperBusiness, so a later rollback is not
                                // applied to these entries.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // statusCode is set after the loop whatever the number of passes, so
                            // an empty array still reports OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = cardsaledManager.GetStateMessage(statusCode);
                            // The status values are set before the commit. If CommitTransaction
                            // throws, the caller sees the exception instead of them.
                            dbHelperBusiness.CommitTransaction();

                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert made through the business connection since
                            // BeginTransaction.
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region Batch BatchUpdate(批量更新实体) + int BatchUpdate(BaseUserInfo userInfo, cardsaledEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">cardsaledEntity 实体数组</param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, cardsaledEntity[] entities, out string statusCode, out string statusMessage)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Only the method name is logged, as in BatchAdd.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;
            string updateLog = String.Empty;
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
                            // One transaction covers the whole batch, so a failure on any entity
                            // undoes the earlier updates too.
                            dbHelperBusiness.BeginTransaction();
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // Each entity is logged and updated in turn. returnValue sums the
                            // counts, so three entities each updating one row return 3, and an
                            // empty array returns 0.
                            foreach (cardsaledEntity entity in entities)
                            {
                                // updateLog is reassigned before each update, so every audit entry
                                // carries that entity's own change text.
                                updateLog = cardsaledManager.GetUpdateLog(entity);
                                returnValue += cardsaledManager.UpdateEntity(entity);
                                // The audit entry is written through dbHelper, outside the
                                // business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = cardsaledManager.GetStateMessage(statusCode);
                            // Committed once, after the last entity and after the status values
                            // are set.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every entity update of this call before logging and
                            // rethrowing.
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region Batch BatchSetDelete(批置删除数据状态) + int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量置删除数据状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">关键字[]</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // A null ids array makes string.Join throw here, before any connection is opened.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids) );
			
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry listing all ids is written before the transaction, through
                    // the user-centre connection, so it remains even if the deletion rolls back.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // The transaction wraps a single manager call that handles the whole
                            // id array.
                            dbHelperBusiness.BeginTransaction();
                            // Passes the same false flag as the single-id SetDeleted, so both
                            // paths reach the manager the same way.
                            returnValue = cardsaledManager.SetDeleted(ids, false);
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        #endregion

        #region Batch BatchSetDeleteByCodes(根据Code批量置删除数据状态) + int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 根据Code批量置删除数据状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">关键字[]</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // 开始调式跟踪
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Logs the codes as received, before they are turned into Ids.
            LogUtil.WriteLog(" User: "+userInfo.RealName+"，服务："+serviceName+"，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes) );
            int returnValue = 0;
            // Declared before the using blocks and assigned by the lookup below.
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
                            cardsaledManager cardsaledManager = new cardsaledManager(dbHelperBusiness, userInfo);
                            // Codes are first turned into Ids by a lookup that runs before the
                            // transaction begins. Codes with no matching row produce no Id, so ids
                            // can be shorter than codes.
                            ids = cardsaledManager.GetProperties(cardsaledEntity.FieldCode, codes, cardsaledEntity.FieldId);
                            // The transaction covers only the deletion-flag call, not the lookup
                            // above it.
                            dbHelperBusiness.BeginTransaction();
                            // The resolved Ids are passed with the same false flag used by
                            // BatchSetDelete.
                            returnValue = cardsaledManager.SetDeleted(ids, false);
                            dbHelperBusiness.CommitTransaction();

                            // The audit entry is written after the commit and lists the resolved
                            // Ids rather than the codes.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Undoes the deletion-flag change made since BeginTransaction on the
                            // business connection.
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

            // 结束调式跟踪
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returns the count the manager reported for the resolved Ids.
            return returnValue;
        }
        #endregion
    }
}
