/*
 * Exposes purchase-in-stock records as a WCF service class (also a MarshalByRefObject) with table
 * queries, paged queries, entity and single-column reads, column updates, add and update of
 * entities, and calls to the manager's SetDeleted. Each public method follows one pattern. It
 * starts a debug timer and writes a text log line, then opens the user-center connection, which
 * holds the operation and exception logs. Inside that it opens the business connection, where a
 * PurchaseInStockManager built on the business helper (or DbLogic, for paging) does the work. Both
 * connections are closed in finally blocks, innermost first. The batch and multi-row writers from
 * SetProperty04 onward wrap the business work in a transaction, while the operation-log rows still
 * go through the user-center connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;

using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 进货单服务层
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class PurchaseInStockService : MarshalByRefObject, IPurchaseInStockService, IPurchaseInStockServiceAuto
    {
        /// <summary>
        /// 所属服务名
        /// </summary>
        private string serviceName      = "PurchaseInStock";
        /// <summary>
        /// Field initializers run on every construction, so each instance copies the two connection
        /// strings from BaseSystemInfo when it is created. A change made to BaseSystemInfo later is
        /// not seen by an instance that already exists; the readonly modifier keeps the copies
        /// fixed for the instance's lifetime.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        /// <summary>
        /// 初始化
        /// </summary>
        public PurchaseInStockService()
        {
        }
        #region 取数据表 Method 01.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="fieldName">fieldName</param>
        /// <param name="values">values</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The value returned here is the start time that EndDebug receives at the end of the
            // method. EndDebug sits after the using block, so it only runs when no exception
            // escapes, and a failed call records no end time.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join on a null values array throws ArgumentNullException at this point,
            // before any connection is opened. The text log is written before the query, so it
            // records the request even when the query later fails.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // This named empty table is only a placeholder. The manager's result replaces it at
            // the query, so callers get this instance only if that assignment is skipped, and any
            // exception rethrows before the return.
            DataTable dt = new DataTable(PurchaseInStockEntity.TableName);
            // The user-center helper is opened first and stays open around the whole business
            // call, because both the access log and every exception log are written through it.
            // The using block disposes it after the finally below has already called Close.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The connection must be open before BaseLogManager.Instance.Add on the next
                    // statement writes the access-log row with this helper. The access log is
                    // therefore written before the business database is touched, even if the query
                    // then fails.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center try, so a failure while
                    // opening or querying the business database still has an open user-center
                    // connection for its exception log.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The manager below takes this already opened helper, so the Open call
                            // has to come before the manager is constructed and used.
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // Rows are those where fieldName matches any entry of values, and the
                            // sort order is fixed to the entity's SortCode field; this overload
                            // offers no sort parameter.
                            dt = manager.GetDataTable(fieldName, values, PurchaseInStockEntity.FieldSortCode);
                            // The returned table's name is reset to the entity table name whatever
                            // the manager named it. A DataTable needs a name to be serialized, and
                            // this method returns it across the service boundary.
                            dt.TableName = PurchaseInStockEntity.TableName;
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            // The exception is logged through the user-center helper and then
                            // rethrown. Because this block sits inside the outer try, the rethrown
                            // exception reaches the outer catch, which logs it a second time
                            // before it leaves the method.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    // This outer catch receives failures from opening the user-center connection,
                    // from writing the access log, and everything the inner catch rethrows. It
                    // logs and rethrows, and the finally closes the user-center connection in
                    // every case.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // On success the caller gets the manager's table with its name set; on failure this
            // line is not reached because the exception propagates.
            return dt;
        }
        #endregion

        #region 取数据表 Method 02.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="selectField">返回数据的SQL查询字段，和Sql语句中Select语句后的字段列表一样（like "Id,Name"）返回所有字段：*</param>
        /// <param name="whereSql">whereSql</param>
        /// <param name="sort">排序字段和顺序（like "SortCode asc"）</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // whereSql is concatenated into the text log as given, so the log line shows the raw
            // condition string the caller passed.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the SortCode field. For example,
            // GetDataTable(user, "*", null, "") queries with sort = FieldSortCode, while "Id desc"
            // is passed through unchanged.
            if (string.IsNullOrEmpty(sort)) 
            {
                sort = PurchaseInStockEntity.FieldSortCode;
            }
            // This placeholder named table is replaced by the manager's result at the query below.
            DataTable dt = new DataTable(PurchaseInStockEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // selectField and whereSql go to the manager unchanged, so a null
                            // selectField or whereSql reaches the manager as null; the doc comment
                            // gives "*" as the way to ask for all columns.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // The name is set again because the manager's returned table replaces
                            // the named placeholder.
                            dt.TableName = PurchaseInStockEntity.TableName;
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 取数据表Method 03.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表03
        /// </summary>       
        /// <param name="userInfo">userInfo</param>
        /// <param name="parameters">parameters</param>
        /// <param name="selectField">返回数据的SQL查询字段，和Sql语句中Select语句后的字段列表一样（like "Id,Name"）返回所有字段：*</param>
        /// <param name="sort">排序字段和顺序（like "SortCode asc"）</param>        
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list for the text log; the list
            // itself goes to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same default as the whereSql overload: a null or empty sort becomes the SortCode
            // field before the query.
            if (string.IsNullOrEmpty(sort)) 
            {
                sort = PurchaseInStockEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(PurchaseInStockEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // The manager overload takes selectField first and the parameter list
                            // second, which is the reverse of this method's own parameter order.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            // Renames the manager's table to the entity table name, as in the
                            // other GetDataTable overloads.
                            dt.TableName = PurchaseInStockEntity.TableName;
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 取数据表 Method 04.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 获取分页数据表01
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="recordCount">返回总记录数int</param>
        /// <param name="sort">排序字段和顺序（like "SortCode asc"）</param>
        /// <param name="pageIndex">查询页索引(0开始)</param>
        /// <param name="pageSize">页尺寸</param>
        /// <param name="selectField">返回数据的SQL查询字段，和Sql语句中Select语句后的字段列表一样（like "Id,Name"）返回所有字段：*</param>
        /// <param name="whereSql">whereSql</param>
        /// <param name="group">分组参数</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Unlike GetDataTable 02 and 03, this method does not default an empty sort; the sort
            // string goes to DbLogic exactly as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dt = new DataTable(PurchaseInStockEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging is done by the static DbLogic helper on the business
                            // connection rather than by the manager, passing the table name and
                            // the Id field together with sort, page and filter values. The
                            // recordCount out parameter is assigned only by this call; it gets no
                            // value on the exception path, which rethrows anyway.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, PurchaseInStockEntity.TableName, PurchaseInStockEntity.FieldId, sort, pageIndex,
                                                        pageSize, selectField, whereSql, group);
                            // The paged table is renamed like the other returned tables.
                            dt.TableName = PurchaseInStockEntity.TableName;
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 获取实体 Method 01.PurchaseInStockEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="id"></param>
        /// <returns></returns> 
        public PurchaseInStockEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // The entity starts as null and is replaced by whatever the manager's GetEntity
            // returns for the id, so the caller receives the manager's result unchanged, including
            // a null one.
            PurchaseInStockEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // Looks up a single entity by the given id string on the business
                            // connection; no check of the id is made here.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region 获取实体 Method 02.PurchaseInStockEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="code"></param>
        /// <returns></returns> 
        public PurchaseInStockEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Starts null and takes whatever GetEntityByCode returns for the code.
            PurchaseInStockEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // The lookup is by the entity's Code field rather than Id; the manager
                            // decides what comes back when no row or several rows have that code.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region 获取属性 Method 01.string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="code">code</param>
        /// <returns></returns>             
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value; the compiler accepts the final return because every path
            // that skips the assignment in the try ends by rethrowing.
            string propertyValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // Reads one column by a single equality condition: the condition pair
                            // is Code = code and the target column is Id. If several rows share a
                            // code, the manager's GetProperty decides which single value comes
                            // back.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(PurchaseInStockEntity.FieldCode, code), PurchaseInStockEntity.FieldId);
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region 获取属性 Method 02.string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取Name
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="code">code</param>
        /// <returns></returns>    
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Unassigned until the manager call; exception paths rethrow, so the return only runs
            // after a value has been set.
            string propertyValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // Same lookup as GetIdByCode but with Name as the target column, so
                            // the condition stays on Code and only the returned column changes.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(PurchaseInStockEntity.FieldCode, code), PurchaseInStockEntity.FieldName);
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

		#region 获取属性 Method 03.string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="Id">Id</param>
        /// <returns></returns>    
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string propertyValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // Here the condition pair is on the Id field and the Name column is
                            // returned, so this is the reverse direction of GetNameByCode's key.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(PurchaseInStockEntity.FieldId, Id), PurchaseInStockEntity.FieldName);
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region 获取属性 Method 04.string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="id">id</param>
        /// <param name="targetField">targetField</param>
        /// <returns></returns> 
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // targetField is logged and then passed straight to the manager as a column name;
            // nothing here checks it against the entity's fields.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // The condition is fixed to the Id field; targetField selects the
                            // column to read.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(PurchaseInStockEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region 获取属性 Method 05.string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="parameter">parameter</param>
        /// <param name="targetField">targetField</param>
        /// <returns></returns> 
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the pair's value is
            // null, and this happens before any connection is opened, so such a call ends without
            // an access log or exception log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // The caller's condition pair is handed to the manager as is, so both
                            // the field name and its value come from the caller.
                            propertyValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

		#region 获取属性 Method 06.string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="parameters">parameters</param>
        /// <param name="targetField">targetField</param>
        /// <returns></returns> 
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object> > parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered to text for the log; a multi-condition lookup still
            // returns a single string.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // All pairs in the list are passed together as the condition; the
                            // manager returns one value of targetField.
                            propertyValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion
		#region 置属性 Method 01.int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="id">id</param>
        /// <param name="parameters">parameters</param>
        /// <returns></returns> 
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no access log is written when the connection opens;
                    // the write methods log after the change so the entry can include the update
                    // description.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // The update description is built before the write, so whatever
                            // GetUpdateLog reads from the table reflects the row before
                            // SetProperty changes it. Moving this call after the write would
                            // describe the row in its already-updated state.
                            string propertyValue = manager.GetUpdateLog(id, parameters);
                            // The result of the manager's SetProperty for this id is returned to
                            // the caller unchanged.
                            returnValue = manager.SetProperty(id, parameters);
                            // The operation log is written only after the write returns; if
                            // SetProperty throws, this entry is skipped and only the exception log
                            // is recorded.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(),"更新 (Id:" + id + ")：" + propertyValue );
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
		#region 置属性 Method 02.int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="whereParameter">whereParameter</param>
        /// <param name="parameters">parameters</param>
        /// <returns></returns> 
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // The where pair is first resolved to one Id through GetProperty, and
                            // only that Id is updated. Other rows matching the same condition are
                            // left alone, unlike SetProperty03, which updates every matching Id.
                            string id = manager.GetProperty(whereParameter, PurchaseInStockEntity.FieldId);
                            // The change description is computed against the resolved Id before
                            // the write, as in SetProperty01.
                            string propertyValue = manager.GetUpdateLog(id, parameters);
                            // The returned count is the result of updating that single resolved
                            // Id.
                            returnValue = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + propertyValue);
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
		#region 置属性 Method 03.int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="whereParameters">whereParameters</param>
        /// <param name="parameters">parameters</param>
        /// <returns></returns> 
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // Collects the Id of every row matching all the where pairs; each of
                            // those rows is then updated one by one.
                            string[] ids = manager.GetProperties(whereParameters, PurchaseInStockEntity.FieldId);
                            // No transaction is opened in this method, so each row's update stands
                            // on its own: if the third of five updates throws, the first two
                            // remain written and the loop stops.
                            foreach (var id in ids)
                            {
                                // The description for each row is built before its own update, so
                                // it reflects that row before the change.
                                string propertyValue = manager.GetUpdateLog(id, parameters);
                                // Counts accumulate over the loop. For example, three matching ids
                                // whose updates each return 1 give returnValue = 3; no matching
                                // ids leave it at 0.
                                returnValue += manager.SetProperty(id, parameters);
                                // One operation-log row is written per updated id, after that id's
                                // update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + propertyValue);
                            }
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
		#region 置属性 Method 04.int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="name">name</param>
        /// <param name="values">values</param>
        /// <param name="parameter">parameter</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // From here until the commit, all business-side reads and writes share
                            // one transaction, so the per-id updates either all commit or are all
                            // rolled back together.
                            businessDbHelper.BeginTransaction();
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // Ids are found by matching field name against any of values; the
                            // lookup runs inside the transaction just begun.
                            string[] ids = manager.GetProperties(name, values, PurchaseInStockEntity.FieldId);
                            foreach (var id in ids)
                            {
                                // This uses the single-pair overloads of GetUpdateLog and
                                // SetProperty, because this method updates one column per row.
                                string propertyValue = manager.GetUpdateLog(id, parameter);
                                // returnValue sums the per-id results; for two matched ids each
                                // returning 1 the method returns 2 after the commit.
                                returnValue += manager.SetProperty(id, parameter);
                                // These log rows are written through the user-center connection,
                                // on which no transaction is open here, so a later rollback of the
                                // business transaction does not cover them.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + propertyValue);
                            }
                            // Commit runs only after every id has been updated; an exception
                            // anywhere in the loop jumps to the rollback instead.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            // The rollback comes before logging the exception so the business
                            // transaction is ended before the exception is recorded and rethrown.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
		#region 置属性 Method 05.int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="name">name</param>
        /// <param name="values">values</param>
        /// <param name="parameters">parameters</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join on a null values array throws here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // As in SetProperty04, the id resolution and every update run inside
                            // one business transaction.
                            businessDbHelper.BeginTransaction();
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);

                            // ids is filled by one of the two branches below, depending on whether
                            // the caller's field name refers to the Id column.
                            string[] ids = null;
                            // The comparison lowercases name first, so "Id", "ID" and "id" all
                            // take the direct branch; a null name throws NullReferenceException
                            // here, inside the try, so the transaction is rolled back.
                            if (name.ToLower() != "id")
                            {
                                // For any other field name, the values are matched against that
                                // column and the Id of every matching row is collected.
                                ids = manager.GetProperties(name, values, PurchaseInStockEntity.FieldId);
                            }
                            else
                            {
                                // When the field is the Id column itself, the values are used
                                // directly as ids without a lookup: each value is converted with
                                // ToString and a null entry stays null. For example, values {5,
                                // "A7", null} become {"5", "A7", null}.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Each id is updated with the full parameter list, and its description
                            // is logged after its own update.
                            foreach (var id in ids)
                            {
                                string propertyValue = manager.GetUpdateLog(id, parameters);
                                returnValue += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + propertyValue);
                            }
                            // Commit follows the whole loop, so one failing id undoes all business
                            // changes made in this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
		#region 置属性 Method 06.int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="ids">ids</param>
        /// <param name="updateField">要更新的字段</param>
        /// <param name="updateValues">更新的值，与ids中的Id顺序对应</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo,string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the text log before any check; a null ids or updateValues
            // throws here, before connections open.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A start entry goes to the operation log before the business work, so it is
                    // present even when the batch later fails or is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // The two arrays are paired by position, so their lengths must match.
                            // The check runs before the transaction is begun, so a mismatch
                            // changes nothing in the business database.
                            if (!(ids.Length == updateValues.Length))
                            {
                                // The mismatch exception is logged here and thrown inside the
                                // inner try, so the inner catch and then the outer catch each log
                                // it again as it leaves the method.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction starts only after the length check, so all paired
                            // updates commit or roll back as one unit.
                            businessDbHelper.BeginTransaction();
                            // i is the shared position into updateValues, advanced once per id.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The description for each row is built with the same single pair
                                // that the next statement writes, before that write.
                                string propertyValue = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Pairs by position: with ids {"a","b"} and updateValues
                                // {"1","2"}, row a gets 1 and row b gets 2 in updateField, and
                                // returnValue sums both results.
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + propertyValue);
                                // Moving this increment earlier would pair each id with the next
                                // value and run past the end of updateValues on the last id.
                                i++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region 置属性 Method 06.int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 按编号设置批量属性
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="codes">codes</param>
        /// <param name="updateField">要更新的字段</param>
        /// <param name="updateValues">更新的值，与codes中的Code顺序对应</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // codes and updateValues are joined for the log; unlike SetBatchProperties, no length
            // check follows.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // The transaction is begun after the manager is created; both share
                            // the same business helper, so the manager's updates run inside it.
                            businessDbHelper.BeginTransaction();
                            int i = 0;
                            // codes and updateValues are paired by position. If updateValues is
                            // shorter than codes, indexing past its end throws
                            // IndexOutOfRangeException, which triggers the rollback of the earlier
                            // updates in this call.
                            foreach (string code in codes)
                            {
                                // Each update uses a Code condition pair instead of an Id, so
                                // every row with that code receives the value, and the manager's
                                // count is added to returnValue.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(PurchaseInStockEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // This log entry records the raw value written instead of a
                                // GetUpdateLog description, because no row-level description is
                                // computed in this method.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        
        #region 取属性列表 Method 01.string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 取多属性01
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="fieldName">fieldName</param>
        /// <param name="values">values</param>
        /// <param name="targetField">targetField</param>
        /// <returns></returns> 
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Holds the manager's array of target-column values, one entry per matched row as the
            // manager returns them.
            string[] propertyValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // Rows are matched by fieldName against any of values, and targetField
                            // is read from each; no sorting or de-duplication happens here.
                            propertyValue = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion
        #region 取属性列表 Method 02.string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 取多属性02
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="whereParameters">按查询条件字段列表查询</param>
        /// <param name="targetField">targetField</param>
        /// <returns></returns> 
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] propertyValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // Every pair in whereParameters is passed as the condition; the array
                            // of targetField values is returned unchanged.
                            propertyValue = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

		/// <summary>
		///  单表新增实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>    
		/// <param name="entity">entity</param>
		/// <returns></returns>
        public string Add(BaseUserInfo userInfo, PurchaseInStockEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Starts empty and becomes the value AddEntity returns, which the log entry below
            // labels as the new row's Id.
            string result = string.Empty;
            // statusCode is cleared at the start; statusMessage is only assigned inside the try,
            // which the compiler accepts because every failing path rethrows.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // Inserts the single entity with no transaction, so a failure after
                            // this call, such as in the log write, leaves the row inserted.
                            result = manager.AddEntity(entity);
                            // The status code is set only after AddEntity returns, so a caller
                            // that gets a return value always sees OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The status message is looked up from the status code by the manager,
                            // so it matches OKAdd.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The operation log records the returned Id after the insert; it is
                            // written through the user-center connection.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(),"新增，Id（" + result  + ")");
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

		/// <summary>
		///  单表更新实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>    
		/// <param name="entity">entity</param>
		/// <returns></returns>
        public int Update(BaseUserInfo userInfo, PurchaseInStockEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Holds the change description and is filled before the update so it reflects the
            // stored row beforehand.
            string propertyValue = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // The description is built from the entity before UpdateEntity writes
                            // it; calling it afterwards would compare against the already-written
                            // values.
                            propertyValue = manager.GetUpdateLog(entity);
                            // The manager's update result is returned to the caller as is.
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity.Id is turned into text for the log after the update has
                            // already run.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + propertyValue);
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
		/// <summary>
		///  单表置删除状态
		/// </summary>
		/// <param name="userInfo">用户信息</param>    
		/// <param name="id">id</param>
		/// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id  + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The operation log entry is written before the business call, so it exists
                    // even if SetDeleted then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(),"Id（" + id  + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // Passes the id with the flag false to the manager; the manager's
                            // count becomes the return value.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

		/// <summary>
		///  单表用where置实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>    
		/// <param name="parameter">whereSql</param>
		/// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string,object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException for a null value before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString()) ;
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The condition is logged before the business call, as in the id overload.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // The single pair is wrapped in a one-element array to use the
                            // manager's array overload; no flag is passed in this call.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[]{parameter});
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        ///  单表用where置实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>    
        /// <param name="parameters">whereSql</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The whole parameter list is logged as text before deletion is attempted.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // The list is passed with the flag false, matching the id overload
                            // rather than the single-pair one.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号置实体删除状态
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="code"></param>
        /// <returns></returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // Builds a one-element condition array on the Code field, so every row
                            // with that code is affected by the manager's call.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(PurchaseInStockEntity.FieldCode, code) });
                            // Unlike the other SetDeleted methods, the log here is written after
                            // the business call, so a failed call leaves only the exception log.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);   
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #region 批量添加修改

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">entities</param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        public string BatchAdd(BaseUserInfo userInfo, PurchaseInStockEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // All inserts in the batch share one transaction, so a failure on any
                            // entity rolls back the ones added before it.
                            businessDbHelper.BeginTransaction();
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // An empty entities array skips the loop, commits nothing, and still
                            // returns an empty result with status OKAdd.
                            foreach (PurchaseInStockEntity entity in entities)
                            {
                                // result is overwritten on each pass, so after adding three
                                // entities the method returns only the third one's Id.
                                result = manager.AddEntity(entity);
                                // One log row per inserted entity, written through the user-center
                                // connection and so outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Status is set after the loop but before the commit; if
                            // CommitTransaction throws, the catch rolls back and rethrows.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commit is the last step; reaching it means every AddEntity call
                            // returned.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">statusCode</param>
        /// <param name="statusMessage">statusMessage</param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, PurchaseInStockEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // All entity updates share one transaction and commit together at the
                            // end of the loop.
                            businessDbHelper.BeginTransaction();
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            foreach (PurchaseInStockEntity entity in entities)
                            {
                                // The description for each entity is built before its own update,
                                // so it compares against that row's stored values.
                                string propertyValue = manager.GetUpdateLog(entity);
                                // The returned count is the sum over entities; for example, four
                                // entities each returning 1 give 4.
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + propertyValue);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commit after the status values are set; a failure here goes to the
                            // rollback in the catch.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            // Rolls back every update from this call before recording the
                            // exception and rethrowing it.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量置实体删除状态
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The ids are logged before the transaction begins, so this entry stays even
                    // if the business work is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // The transaction covers the single SetDeleted call over all ids.
                            businessDbHelper.BeginTransaction();
                            // All ids go to the manager in one call with the flag false; its count
                            // is the return value.
                            result = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号批量置实体删除状态
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="codes"></param>
        /// <returns></returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the using blocks so the resolved ids are available to the log line
            // after commit.
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PurchaseInStockManager manager = new PurchaseInStockManager(businessDbHelper, userInfo);
                            // Codes are turned into Ids before the transaction begins, so this
                            // lookup is not part of it. Codes with no matching row contribute no
                            // Id, so the array can be shorter than codes.
                            ids = manager.GetProperties(PurchaseInStockEntity.FieldCode, codes, PurchaseInStockEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // The resolved Ids are passed with the flag false, the same call
                            // BatchSetDelete makes.
                            result = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // Logged after commit, so the entry only appears when the business
                            // change has been committed; it lists Ids, not the caller's codes.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex) // 在获取异常类型后做相应处理
                        {
                            // Rolls back the SetDeleted call; the earlier id lookup ran outside
                            // the transaction, and a failure there also reaches this rollback.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 关闭数据库连接
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex) // 在获取异常类型后做相应处理
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 关闭数据库连接
                    userCenterDbHelper.Close();
                }
            }
            // EndDebug gets the start time from the beginning of the method; it only runs on the
            // success path, as in every method here.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
