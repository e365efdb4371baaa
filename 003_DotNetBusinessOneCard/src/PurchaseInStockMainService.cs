/*
 * Serves purchase-in-stock records through a WCF service, along with in-stock sheets, stock-count
 * sheets, shop stock and ticket kinds. Each operation opens two database helpers of its own: a
 * user-center one for audit entries and exception records, and inside it a business one where a
 * manager object (or DbLogic, for paging) reads and writes. Most methods bracket their work with a
 * StartDebug/EndDebug timing pair and a LogUtil text line. The composite Add/Update/Deleted
 * methods at the end skip timing, audit and exception recording. Several multi-row writes run
 * their business steps between BeginTransaction and CommitTransaction and roll back on any
 * exception. Calls share no state beyond the two connection strings read when an instance is
 * built.
 */
using System;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    ///  服务类：采购入库
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class PurchaseInStockMainService : MarshalByRefObject, IPurchaseInStockMainService, IPurchaseInStockMainServiceAuto
    {
        ///// <summary>
        ///// 服务名
        ///// </summary>
        private string serviceName = "PurchaseInStockMain";

        ///// <summary>
        ///// 基础信息中心数据库连接
        ///// </summary>
        readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        ///// <summary>
        ///// 业务中心数据库连接
        ///// </summary>
        readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PurchaseInStockMainService()
        {
        }

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 根据字段值集合，获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">查询字段名</param>
        /// <param name="values">查询值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Takes a start stamp that EndDebug turns into a timing entry at the end of the
            // method. If any later step throws, the exception leaves the method before EndDebug,
            // so failed calls produce no timing entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join needs a non-null values array; a null array throws ArgumentNullException
            // here, before either database is opened. For fieldName "Code" and values ["A1","A2"]
            // the text line ends with "Code in (A1,A2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // The pre-built empty table is replaced by the manager's result on success. Every
            // catch below rethrows, so this placeholder is never returned; it only gives dt a
            // value before the try blocks.
            DataTable dt = new DataTable(PurchaseInStockMainEntity.TableName);

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try spans opening the user-center helper, the audit write and the
                // whole business block, so any failure in them reaches the outer catch and is
                // recorded through userCenterDbHelper before it is rethrown.
                try
                {
                    // The user-center connection is opened first because the audit entry written
                    // next, and every exception record in this method, go through it.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // The inner try covers only the business connection and the manager call,
                        // so its finally closes that connection before control returns to the
                        // outer block.
                        try
                        {
                            // Opened after the audit entry is written, so the entry exists even
                            // when the business database cannot be reached.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // Returns the rows whose fieldName column matches any of values,
                            // ordered by the entity's sort-code column. Unlike the other
                            // GetDataTable overloads, this one gives the caller no choice of sort.
                            dt = manager.GetDataTable(fieldName, values, PurchaseInStockMainEntity.FieldSortCode);
                            // The name is set again after the manager call, so the table sent to
                            // the client carries the entity table name whatever name the manager
                            // gave it.
                            dt.TableName = PurchaseInStockMainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Recorded on the user-center connection, which is still open here
                            // because the outer finally has not yet run.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on success and on failure alike; the
                            // enclosing using then disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached by failures from opening the user-center connection or writing the
                    // audit entry, and by anything the inner block rethrows.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Runs only after the business helper has been closed and disposed, so the
                    // user-center connection stays open for every use of it in this method.
                    userCenterDbHelper.Close();
                }
            }

            // Reached only when no exception escaped; it pairs with the stamp taken at entry.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 根据条件获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same two-connection layout as the field-list overload; only the manager call and the
            // sort handling differ.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // When the optional arguments are left out, null selectField, whereSql and sort
            // concatenate as empty text, so the log line still builds.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the entity's sort-code column, so a call with
            // only userInfo still gets a defined order.
            if (string.IsNullOrEmpty(sort))
            {
                sort = PurchaseInStockMainEntity.FieldSortCode;
            }
            // Placeholder only; success replaces it and failure rethrows.
            DataTable dt = new DataTable(PurchaseInStockMainEntity.TableName);

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry written through this connection uses the label for the
                    // whereSql overload, which is how the three GetDataTable variants are told
                    // apart in the log.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection string is read once per service instance
                            // from BaseSystemInfo, so a changed setting reaches new instances
                            // only.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // Hands the raw whereSql text and the resolved sort to the manager.
                            // selectField comes first, matching the manager's own parameter order.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as in the first overload: clients look
                            // the table up by the entity table name.
                            dt.TableName = PurchaseInStockMainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Recorded before the rethrow; the business connection is then closed
                            // by the finally below.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs even when the manager throws, so no business connection is left
                            // open by a failed query.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection last, after every audit or exception write
                    // that may use it.
                    userCenterDbHelper.Close();
                }
            }

            // The timing entry covers both connection opens, the audit write and the query.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 根据参数获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // The parameter-list overload follows the same path as the whereSql one, but the
            // condition arrives as key/value pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list only for the text log; the
            // query itself gets the list as pairs, not as SQL text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the whereSql overload: an empty string counts as no sort and
            // becomes the sort-code column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = PurchaseInStockMainEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(PurchaseInStockMainEntity.TableName);

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is needed before anything else because the audit
                    // entry for "获取数据表03" is written right after it opens.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // A failure to open here is caught by the inner catch and recorded
                            // through the already-open user-center connection.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // The condition pairs go to the manager with selectField in front of
                            // them. This is the reverse of this method's signature, where the
                            // pairs come first.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            // Applies the entity table name so every GetDataTable variant returns
                            // tables named alike.
                            dt.TableName = PurchaseInStockMainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection even when the manager call fails
                            // partway.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Only reached on success; a thrown exception skips the timing entry.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 分页获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录总数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paged read whose total row count comes back through the out parameter.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex goes into the text line; pageSize and group are not logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // The placeholder table keeps dt assigned; the paged result from DbLogic replaces it.
            DataTable dt = new DataTable(PurchaseInStockMainEntity.TableName);

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit label "取分页数据表01" is what identifies paged reads in the log.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened before DbLogic is called with the
                            // helper itself, not with a manager.
                            dbHelper.Open(BusinessDbConnection);
                            // Paging goes straight to DbLogic, with the table name and the Id
                            // column passed in explicitly, and DbLogic fills recordCount. sort is
                            // passed as given, with no sort-code fallback, so an empty sort
                            // reaches DbLogic unchanged. recordCount is assigned only by this
                            // call, and every path that skips it ends in a throw, which is why the
                            // method compiles with an out parameter.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, PurchaseInStockMainEntity.TableName, PurchaseInStockMainEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The name is set again so clients see the entity table name
                            // regardless of what DbLogic named the table.
                            dt.TableName = PurchaseInStockMainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs whether paging succeeded or not.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Ends the timing that began at entry; recordCount already holds the count from
            // DbLogic.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public PurchaseInStockMainEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
        public PurchaseInStockMainEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Single-entity read by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is written into the text line as given, so a null id appears as empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null until the manager returns; whatever the manager gives back for the id is
            // returned unchanged.
            PurchaseInStockMainEntity entity = null;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so the audit entry "取实体01" can be written before the business
                    // lookup.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The manager created below works on this open business helper.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // The entity is read by primary key through the manager on the
                            // business connection.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The business connection is closed before the outer finally closes
                            // the user-center one.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Reached only when the lookup did not throw.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public PurchaseInStockMainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public PurchaseInStockMainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Entity read by code instead of by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged as given; the audit entry written next carries no code, only the
            // label.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Null until the manager returns a result.
            PurchaseInStockMainEntity entity = null;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection serves the audit entry and any exception record
                    // of this lookup.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened only after the audit entry has
                            // been written.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // Looks the row up by its code column rather than by Id; which entity
                            // is returned when codes repeat depends on the manager's
                            // GetEntityByCode.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection whether or not the code
                            // matched.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing ends here, after both connections are closed.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号获取主键
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Reads one column of the row that has a given code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the code and the target column name "Id" appear in the text line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Null until the manager answers.
            string result = null;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first for the audit write and for exception records.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business helper opened here is the one the manager is
                            // constructed with.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // A generic single-column read: the pair Code=code selects the row and
                            // the Id column is read back as a string. For code "PI001" the manager
                            // is asked for Id where Code equals "PI001".
                            result = manager.GetProperty(new KeyValuePair<string, object>(PurchaseInStockMainEntity.FieldCode, code), PurchaseInStockMainEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business side before the user-center side.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Closes the timing opened at entry.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup shape as GetIdByCode, but the Name column is read back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is written into the log line as received.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result = null;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry is written through this connection before the business
                    // lookup runs.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The manager built right after uses this business connection.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // Condition Code=code, target column Name. A row coded "PI001" yields
                            // its Name value as a string.
                            result = manager.GetProperty(new KeyValuePair<string, object>(PurchaseInStockMainEntity.FieldCode, code), PurchaseInStockMainEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection even when the read fails.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing entry for a successful lookup.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 按主键获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">主键</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reads the Name column by primary key; the parameter keeps its capitalised name Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The Id value is logged as received.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result = null;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so the audit entry comes before the business read.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business side is opened once the audit row is written.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // Here the condition is on the Id column, so at most the row with that
                            // key is read, and its Name comes back as a string.
                            result = manager.GetProperty(new KeyValuePair<string, object>(PurchaseInStockMainEntity.FieldId, Id), PurchaseInStockMainEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection on both outcomes.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // End of timing for the name lookup.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 按主键获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads any column chosen by the caller from the row with the given primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the id and the requested column name go into the text line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Null until the manager returns the value.
            string result = null;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry "获取属性01" is written right after this connection opens.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after the audit write, so the audit row exists even if this
                            // open fails.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // targetField is passed through unchanged, so any column of the entity
                            // can be read by primary key with this overload.
                            result = manager.GetProperty(new KeyValuePair<string, object>(PurchaseInStockMainEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection on every outcome.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing closes only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 按条件获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Single-condition variant: the caller chooses both the condition column and the
            // column to read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() needs a non-null Value. A null value throws
            // NullReferenceException while this log line is built, before any connection is opened
            // or any audit entry written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // Null until the manager answers.
            string result = null;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened before the audit entry "获取属性02".
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business side opened after the audit write.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // The pair is passed to the manager as is; the read value comes back
                            // as a string.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection even when the read
                            // throws.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Ends timing for the single-condition read.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 按多个条件获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Multi-condition variant: the row is selected by all the given pairs together.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is rendered for the text log through
            // ConvertUtil.ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            // Null until the manager returns.
            string result = null;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so the audit entry "获取属性03" precedes the business read.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business helper opened here backs the manager below.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // Every pair in the list goes to the manager together to pick the row,
                            // and targetField names the column returned.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection on both paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing for the multi-condition read ends here.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按主键设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">更新的列和值</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the given columns of one row chosen by primary key and returns the
            // affected-row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The planned changes are written to the text log before anything is changed.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the manager reports affected rows.
            int returnValue = 0;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written here. Write methods record theirs after the
                    // change, so the entry can carry the update log.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The manager built below shares this business connection for both the
                            // log read and the update.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // The update log is built before SetProperty runs, so anything it
                            // reads from the row reflects the values before the change.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // returnValue is the affected-row count the manager reports for this
                            // single id.
                            returnValue = manager.SetProperty(id, parameters);
                            //日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection after the audit entry has
                            // been written or an exception recorded.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing ends once the update and its audit entry are done.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按条件设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">更新的列和值</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates columns of the row found by one condition pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString formats both the single where-pair and the update
            // list for the text line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // 0 unless the manager reports affected rows.
            int returnValue = 0;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first; the audit entry for this update is written through it after
                    // the change.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // All three manager calls below (lookup, update log, update) use this
                            // one business connection.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // The where-pair is first resolved to a single Id through GetProperty,
                            // and only that one row is updated, even when more rows satisfy the
                            // condition. For example, Code=PI001 resolving to Id 17 makes the
                            // columns in parameters be written to row 17 alone.
                            string id = manager.GetProperty(whereParameter, PurchaseInStockMainEntity.FieldId);
                            // The update log is taken for the resolved id before the row is
                            // changed.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // Updates by the resolved id, not by the original condition.
                            returnValue = manager.SetProperty(id, parameters);
                            //日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection once the update and audit
                            // entry are done or have failed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing ends after the single-row update.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按多个条件设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">更新的列和值</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row that matches all the given conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition list and the update list are rendered for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates per-row counts; it stays 0 when no ids match.
            int returnValue = 0;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entries, one per updated row, go through this connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun on this helper in this overload.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // The Ids of all rows matching every where-pair are fetched first, and
                            // the loop below then updates them one at a time.
                            string[] ids = manager.GetProperties(whereParameters, PurchaseInStockMainEntity.FieldId);
                            // Each id is handled independently with its own update log, update and
                            // audit entry. No transaction spans the loop, so rows updated in
                            // earlier iterations are not rolled back here when a later one throws.
                            foreach (string id in ids)
                            {
                                // The update log for this id is taken before its row changes.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // The per-row counts are summed: three matching ids that each
                                // report 1 give a return value of 3.
                                returnValue += manager.SetProperty(id, parameters);
                                //日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection after the loop ends or
                            // fails.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing covers the lookup and every per-row update.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 按字段值集合设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件字段名</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">更新的列和值</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Updates one column on every row whose name column equals any of the values, inside a
            // transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join on the object array calls ToString on each element and writes null
            // elements as empty text; a null array throws ArgumentNullException before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // Sum of per-row counts; 0 when nothing matches.
            int returnValue = 0;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Per-row audit entries go through this connection, separate from the business
                    // transaction.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The connection must be open before BeginTransaction.
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction spans the Id lookup and every per-row update, so on
                            // an exception none of the matching rows keep the new value.
                            dbHelper.BeginTransaction();
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // Collects the Ids of rows whose name column equals any of values.
                            string[] ids = manager.GetProperties(name, values, PurchaseInStockMainEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Uses the single-pair overloads of GetUpdateLog and SetProperty,
                                // since this variant changes only one column.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // The counts are summed as in the other multi-row setters.
                                returnValue += manager.SetProperty(id, parameter);
                                //日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits only after the loop. The audit entries written inside it
                            // went through userCenterDbHelper, which has no transaction begun on
                            // it here, so a rollback would not remove them.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update the loop made before the exception is recorded
                            // and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing ends after the commit.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按字段值集合设置多个属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件字段名</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">更新的列和值</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like the single-pair version above, but several columns are written per row, and the
            // Id column can be named directly.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition values and the update list are both logged before any change.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Sum of per-row counts.
            int returnValue = 0;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Audit entries for each updated row are written through this connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the transaction begins on the same helper.
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction covers the whole loop, including the optional Id
                            // lookup.
                            dbHelper.BeginTransaction();
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // Filled by one of the two branches below.
                            string[] ids = null;
                            // When the condition column is the Id column (compared
                            // case-insensitively through ToLower), the values are used as the ids
                            // directly and no lookup query runs; any other column goes through
                            // GetProperties. A null name throws NullReferenceException here,
                            // inside the transaction, so the call ends in a rollback.
                            if (name.ToLower() != "id")
                            {
                                // Ids of rows whose name column equals any of values.
                                ids = manager.GetProperties(name, values, PurchaseInStockMainEntity.FieldId);
                            }
                            else
                            {
                                // Each value becomes its string form and null elements stay null:
                                // values [5, "9", null] give the ids "5", "9" and null, and each
                                // is then passed to the update loop as is.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Each id gets its own update log, update and audit entry, all inside
                            // the one transaction.
                            foreach (string id in ids)
                            {
                                // Taken before the update so it reflects the row before the
                                // change.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Adds this row's affected count to the total returned to the
                                // caller.
                                returnValue += manager.SetProperty(id, parameters);
                                //日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits all rows at once after the loop finishes.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any exception during lookup or updates undoes all of them before it
                            // is recorded.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing covers the whole transaction.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 按主键批量对应更新属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">与主键对应的更新值</param>
        /// <returns>影响的记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Writes one column on many rows, giving each id its own value taken from the same
            // position in updateValues.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays must be non-null, since string.Join runs on each of them here, before
            // any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Total of per-row counts.
            int returnValue = 0;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection carries the opening audit entry and one entry per
                    // updated row.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The manager is built on this helper before the length check, so the
                            // check needs an open business connection.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // Values are paired with ids by position, so the arrays must have
                            // equal length. With ids ["a","b"] and updateValues ["1"], the check
                            // fails before any row is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                                // Thrown before BeginTransaction, so no business row has changed
                                // when it reaches the catch below.
                                throw exception;
                            }
                            // The transaction begins only once the lengths are known to match.
                            dbHelper.BeginTransaction();
                            // index walks updateValues in step with the foreach over ids: ids
                            // ["a","b"] with updateValues ["1","2"] set updateField to "1" on row
                            // a and "2" on row b.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // The update log for this id and its paired value is taken before
                                // the row changes.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Each row gets its own single-pair update, and the counts add up
                                // to the return value.
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                //日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Advances to the value paired with the next id.
                                index++;
                            }
                            // All paired updates commit together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every paired update when one of them fails.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The business connection is closed after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing ends after the batch is committed.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 按编号批量对应更新属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">与编号对应的更新值</param>
        /// <returns>影响的记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Same positional pairing as SetBatchProperties, but rows are addressed by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As above, both arrays must be non-null for the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Total of the per-code counts.
            int returnValue = 0;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The per-code audit entries are written through this connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened before the manager is built on it.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // The transaction begins after the manager is built; both use the same
                            // dbHelper, so the manager's writes fall inside it.
                            dbHelper.BeginTransaction();
                            // Position into updateValues, kept in step with the codes.
                            int index = 0;
                            // This variant has no length check. A shorter updateValues makes
                            // updateValues[index] throw IndexOutOfRangeException, which rolls back
                            // the codes already updated; values beyond the number of codes are
                            // ignored.
                            foreach (string code in codes)
                            {
                                // Uses the where-pair overload of SetProperty, so the Code
                                // condition goes straight to the manager without first resolving
                                // an Id, and no update log is taken. The audit entry records the
                                // code and the raw new value instead.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(PurchaseInStockMainEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                //日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                // Moves to the value paired with the next code.
                                index++;
                            }
                            // All per-code updates commit together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the per-code updates made so far.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing ends after the batch.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 按字段值集合获取属性数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Reads one column from every row whose condition column matches any of the given
            // values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line shows the condition as "fieldName in (values)"; a null values array
            // throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Null until the manager returns the array.
            string[] result = null;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry "取多属性01" is written through this connection before the read.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection backs the manager below.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // Returns targetField from every row whose fieldName column equals any
                            // of values. For fieldName Code and values ["A1","A2"], that is the
                            // targetField of the rows coded A1 and A2.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection on both outcomes.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing ends after the read.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 按条件获取属性数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Reads one column from every row that satisfies all the condition pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered for the log only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Null until the manager returns.
            string[] result = null;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first for the audit entry "取多属性02".
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business side opened after the audit write.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // All pairs together select the rows, and the targetField value of
                            // each is returned.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection on both outcomes.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing ends after the read.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, PurchaseInStockMainEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, PurchaseInStockMainEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns its new key together with a status code and message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Empty text until AddEntity returns the key.
            string returnValue = string.Empty;
            // statusMessage is assigned only on success. The compiler accepts this because every
            // failure path throws instead of returning.
            statusCode = string.Empty;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry for the insert is written through this connection after the
                    // insert succeeds.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened for the single insert; no
                            // transaction is begun.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // AddEntity inserts the entity and returns its key as a string, which
                            // becomes the method's result.
                            returnValue = manager.AddEntity(entity);
                            // The status code is the enum member's name as text.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message is looked up from that code through the manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                            //日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection after the audit entry is
                            // written or the failure recorded.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing ends after the insert.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, PurchaseInStockMainEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响的记录数</returns>
        public int Update(BaseUserInfo userInfo, PurchaseInStockMainEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one whole entity and returns the affected-row count with a status pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // Stays 0 unless UpdateEntity reports affected rows.
            int returnValue = 0;
            // As in Add, statusMessage is set only on the success path.
            statusCode = string.Empty;
            // Declared outside the try so it stays available for the audit text.
            string updateLog = string.Empty;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry carrying the update log is written through this connection
                    // after the update.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The same business connection serves both the log read and the
                            // update.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // The update log is taken from the entity before UpdateEntity writes
                            // it, so any reading of stored values sees the old row.
                            updateLog = manager.GetUpdateLog(entity);
                            // returnValue is the count UpdateEntity reports.
                            returnValue = manager.UpdateEntity(entity);
                            // The success status is set only once UpdateEntity has returned
                            // without an exception.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // The message comes from the manager for that status code.
                            statusMessage = manager.GetStateMessage(statusCode);
                            //日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection after the audit write or
                            // failure.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing ends after the update.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 按主键设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Sets the delete flag on one row chosen by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is logged as received.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // The count the manager reports, 0 until then.
            int returnValue = 0;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Here the audit entry is written right after this connection opens, before
                    // the deletion is tried, so it exists even when the business call fails.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened after the audit entry.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // Delegates to the manager's SetDeleted with the id and false, and
                            // returns the count it reports unchanged.
                            returnValue = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection on both outcomes.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing ends after the flag is set.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 按条件设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Sets the delete flag on the rows matching one condition pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null, as in GetProperty02; a null value throws
            // NullReferenceException while this log line is built.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            // Count from the manager, 0 until then.
            int returnValue = 0;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry, which repeats the condition, is written right after this
                    // opens and before the business call.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business side opened after the audit entry.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // The single pair is wrapped in a one-element array so the array
                            // overload of the manager's SetDeleted can be used.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection on both outcomes.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing ends after the call.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按多个条件设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Sets the delete flag on the rows matching a list of condition pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The list is rendered for the text log, and rendered again for the audit entry below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            // Count from the manager.
            int returnValue = 0;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry is written before the business call, as in the other
                    // SetDeleted overloads that take conditions.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection backs the manager below.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // The list overload passes false as a second argument, like the by-id
                            // overload; the array form used by SetDeleted02 and SetDeletedByCode
                            // passes only the pairs.
                            returnValue = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection on both outcomes.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing ends after the call.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响的记录数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Sets the delete flag on the rows with a given code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged as received.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            // Count from the manager.
            int returnValue = 0;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the other SetDeleted overloads, the audit entry here is written after
                    // the call, so only a successful call leaves one.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection backs the manager below.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // The condition Code=code is built as a one-element array for the
                            // manager's array overload of SetDeleted.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(PurchaseInStockMainEntity.FieldCode, code) });
                            //日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The finally closes the business connection on both outcomes.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing ends after the call.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, PurchaseInStockMainEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>最后新增的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, PurchaseInStockMainEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts several entities in one transaction and returns the key of the last one
            // inserted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Stays empty text when the array is empty.
            string returnValue = string.Empty;
            // Both status values are assigned only inside the success path, as in Add.
            statusCode = string.Empty;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Per-entity audit entries go through this connection, outside the business
                    // transaction.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the transaction is begun on it.
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction covers every insert, so a failure on any entity
                            // rolls back those already added.
                            dbHelper.BeginTransaction();
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // An empty array inserts nothing, leaves returnValue as empty text and
                            // still reports OKAdd.
                            foreach (PurchaseInStockMainEntity entity in entities)
                            {
                                // returnValue is overwritten on each pass, so the method returns
                                // the key of the last entity inserted. Each key is written to the
                                // audit log as it is produced.
                                returnValue = manager.AddEntity(entity);
                                //日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // The status is set before CommitTransaction; if the commit throws,
                            // the catch rolls back and the out values never reach the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message is looked up from the status code through the manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits all inserts at once.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert made in this call before the exception is
                            // recorded.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing covers the whole batch.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, PurchaseInStockMainEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>最后一次更新影响的记录数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, PurchaseInStockMainEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates several entities in one transaction and returns the sum of their
            // affected-row counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Accumulates across entities; 0 for an empty array.
            int returnValue = 0;
            // Status values are assigned only on success.
            statusCode = string.Empty;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Per-entity audit entries go through this connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the transaction begins.
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction spans all the updates.
                            dbHelper.BeginTransaction();
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // Each entity gets its own update log, update and audit entry.
                            foreach (PurchaseInStockMainEntity entity in entities)
                            {
                                // Taken before this entity is written, so it reflects the stored
                                // row as it was.
                                string updateLog = manager.GetUpdateLog(entity);
                                // The counts are added up, so the result is the total over all
                                // entities: three updates that each affect one row return 3.
                                returnValue += manager.UpdateEntity(entity);
                                //日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // Set before the commit, as in BatchAdd.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits every update together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all entity updates when any one fails.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing covers the whole batch update.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 按主键批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <returns>影响的记录数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Sets the delete flag on many rows by primary key in one manager call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array throws in string.Join here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            // Count from the manager.
            int returnValue = 0;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry listing all ids is written right after this opens, before
                    // the business database is touched.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    //日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened after the audit entry.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // The transaction wraps a single manager call that takes the whole id
                            // array.
                            dbHelper.BeginTransaction();
                            // The full array goes to the manager with false, and the count it
                            // reports is returned.
                            returnValue = manager.SetDeleted(ids, false);
                            // Commits the flag changes.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the flag changes if the manager call fails.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing ends after the batch.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 按编号批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响的记录数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Sets the delete flag on the rows with any of the given codes, by first turning the
            // codes into ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null codes array throws in string.Join here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            // Count from the manager.
            int returnValue = 0;
            // Declared outside the try blocks so the audit text can use the resolved ids.
            string[] ids = null;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry for this batch is written through this connection after the
                    // commit.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for both the lookup and the flag change.
                            dbHelper.Open(BusinessDbConnection);
                            //业务类实例
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // Codes are resolved to ids before the transaction begins, by reading
                            // the Id column of rows whose Code equals any of codes.
                            ids = manager.GetProperties(PurchaseInStockMainEntity.FieldCode, codes, PurchaseInStockMainEntity.FieldId);
                            // Only the flag change runs inside the transaction.
                            dbHelper.BeginTransaction();
                            // The resolved ids go to the manager in one call with false.
                            returnValue = manager.SetDeleted(ids, false);
                            // The audit entry after the commit lists the resolved ids, not the
                            // codes passed in.
                            dbHelper.CommitTransaction();
                            //日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Undoes the flag change on failure.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Timing covers the lookup and the flag change.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, PurchaseInStockMainEntity PurchaseInStockMainEntity, List<PurchaseInStockEntity> PurchaseInStockEntityLst, List<ticketkindShopStockEntity> ticketkindShopEntityLst, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增采购入库单及明细，并保存门店库存
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="PurchaseInStockMainEntity">入库单</param>
        /// <param name="PurchaseInStockEntityLst">入库明细</param>
        /// <param name="ticketkindShopEntityLst">门店库存</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>入库单主键</returns>
        public string Add(BaseUserInfo userInfo, PurchaseInStockMainEntity PurchaseInStockMainEntity, List<PurchaseInStockEntity> PurchaseInStockEntityLst, List<ticketkindShopStockEntity> ticketkindShopEntityLst, out string statusCode, out string statusMessage)
        {
            // Unlike the methods above, this one takes no timing stamp, writes no text log or
            // audit entry, and records no exception through BaseExceptionManager; a failure is
            // only rolled back and rethrown.
            string returnValue = "";
            // statusMessage is assigned only after a successful commit.
            statusCode = string.Empty;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened and closed around the business work.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // All three managers below are built on this one business helper.
                            dbHelper.Open(BusinessDbConnection);
                            // A single transaction covers the main record, its detail rows and the
                            // shop stock rows. An exception in any step undoes all three.
                            dbHelper.BeginTransaction();
                            // Creates the manager for the main receipt record.
                            PurchaseInStockMainManager mainManager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // The main record is inserted first because its key is needed to link
                            // the details.
                            returnValue = mainManager.Add(PurchaseInStockMainEntity);
                            // The detail manager shares the same helper and so the same
                            // transaction.
                            PurchaseInStockManager detailManager = new PurchaseInStockManager(dbHelper, userInfo);
                            // Every detail in the list is linked and inserted in turn.
                            foreach (PurchaseInStockEntity detail in PurchaseInStockEntityLst)
                            {
                                // Each detail is linked to the new main record by converting the
                                // returned key with ConvertUtil.ToInt32; a key of "42" sets MainID
                                // to 42 on every detail in the list.
                                detail.MainID = ConvertUtil.ToInt32(returnValue);
                                // The detail is inserted with its MainID just set.
                                detailManager.Add(detail);
                            }
                            // Shop stock rows are written in the same transaction as the receipt.
                            ticketkindShopStockManager stockManager = new ticketkindShopStockManager(dbHelper, userInfo);
                            // Each stock entry is either inserted or updated, depending on whether
                            // it already has an Id.
                            foreach (ticketkindShopStockEntity stock in ticketkindShopEntityLst)
                            {
                                // A stock entry without an Id is new: its Code is copied into Id
                                // and it is inserted. An entry that already has an Id is updated
                                // in place. For example, an entry with an empty Id and Code "S01"
                                // is added with Id "S01".
                                if (string.IsNullOrEmpty(stock.Id))
                                {
                                    // Id is taken from Code before the insert.
                                    stock.Id = stock.Code;
                                    stockManager.Add(stock);
                                }
                                else
                                {
                                    // Existing stock rows are updated with the values the caller
                                    // supplied.
                                    stockManager.Update(stock);
                                }
                            }
                            // Status values are set only after the commit succeeds.
                            dbHelper.CommitTransaction();
                            // The OKAdd name as text.
                            statusCode = StatusCode.OKAdd.ToString();
                            // Message looked up through the main manager.
                            statusMessage = mainManager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            // Undoes the main record, details and stock together.
                            dbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection after the business helper is gone.
                    userCenterDbHelper.Close();
                }
            }

            // The key of the new main record as returned by mainManager.Add.
            return returnValue;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, POSInStockSheetEntity POSInStockSheetEntity, List<POSInStockSheetDetailEntity> POSInStockSheetDetailEntityLst, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增入库单及明细
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="POSInStockSheetEntity">入库单</param>
        /// <param name="POSInStockSheetDetailEntityLst">入库单明细</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>入库单主键</returns>
        public string Add(BaseUserInfo userInfo, POSInStockSheetEntity POSInStockSheetEntity, List<POSInStockSheetDetailEntity> POSInStockSheetDetailEntityLst, out string statusCode, out string statusMessage)
        {
            // Result of the sheet insert; empty text until then.
            string returnValue = "";
            // Set to OKAdd only after the commit.
            statusCode = string.Empty;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened and closed around the business work, as in the composite Add above.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Both managers below share this business helper.
                            dbHelper.Open(BusinessDbConnection);
                            // The sheet and its details are inserted in one transaction.
                            dbHelper.BeginTransaction();
                            // Manager for the in-stock sheet header.
                            POSInStockSheetManager mainManager = new POSInStockSheetManager(dbHelper, userInfo);
                            // The header is inserted first, and its key becomes the method's
                            // result.
                            returnValue = mainManager.Add(POSInStockSheetEntity);
                            // The detail manager shares the transaction through the same helper.
                            POSInStockSheetDetailManager detailManager = new POSInStockSheetDetailManager(dbHelper, userInfo);
                            // Details are inserted exactly as received; MainID is not assigned
                            // from the new sheet key here, so each detail's link is whatever
                            // MainID it already holds.
                            foreach (POSInStockSheetDetailEntity detail in POSInStockSheetDetailEntityLst)
                            {
                                // One insert per detail in list order.
                                detailManager.Add(detail);
                            }
                            // Header and details commit together.
                            dbHelper.CommitTransaction();
                            // Success status after the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            // Message looked up through the sheet manager.
                            statusMessage = mainManager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the header and any details already inserted.
                            dbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection last.
                    userCenterDbHelper.Close();
                }
            }

            // The new sheet's key.
            return returnValue;
        }
        #endregion

        #region public void Update(BaseUserInfo userInfo, POSInStockSheetEntity POSInStockSheetEntity, List<POSInStockSheetDetailEntity> POSInStockSheetDetailEntityLst, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新入库单，并重建明细
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="POSInStockSheetEntity">入库单</param>
        /// <param name="POSInStockSheetDetailEntityLst">入库单明细</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        public void Update(BaseUserInfo userInfo, POSInStockSheetEntity POSInStockSheetEntity, List<POSInStockSheetDetailEntity> POSInStockSheetDetailEntityLst, out string statusCode, out string statusMessage)
        {
            // Nothing is returned; the outcome comes back only through the out status pair, and
            // failures surface as exceptions.
            statusCode = string.Empty;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened and closed around the business work.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Both managers and the raw delete use this business helper.
                            dbHelper.Open(BusinessDbConnection);
                            // The header update, the detail delete and the re-inserts share one
                            // transaction.
                            dbHelper.BeginTransaction();
                            // Manager for the in-stock sheet header.
                            POSInStockSheetManager mainManager = new POSInStockSheetManager(dbHelper, userInfo);
                            // The sheet header is updated before its details are replaced.
                            mainManager.Update(POSInStockSheetEntity);
                            // Deletes every existing detail row of this sheet with a bound MainID
                            // parameter, inside the transaction. GetParameter supplies the
                            // placeholder for the database type and MakeParameter binds the sheet
                            // Id to it. Because the delete and the re-inserts share the
                            // transaction, a failure while re-adding brings the old details back
                            // on rollback.
                            dbHelper.ExecuteNonQuery("delete from POSInStockSheetDetail where MainID=" + dbHelper.GetParameter("MainID"), new IDbDataParameter[] { dbHelper.MakeParameter("MainID", POSInStockSheetEntity.Id) });
                            // Manager for the replacement details.
                            POSInStockSheetDetailManager detailManager = new POSInStockSheetDetailManager(dbHelper, userInfo);
                            // The new list fully replaces the old details; an empty list leaves
                            // the sheet with none.
                            foreach (POSInStockSheetDetailEntity detail in POSInStockSheetDetailEntityLst)
                            {
                                // Details are added as received; MainID is not set here.
                                detailManager.Add(detail);
                            }
                            // Commits header, delete and re-inserts together.
                            dbHelper.CommitTransaction();
                            // OKUpdate is set only after the commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message looked up through the sheet manager.
                            statusMessage = mainManager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            // Restores the header and the deleted details on failure.
                            dbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection last.
                    userCenterDbHelper.Close();
                }
            }
        }
        #endregion

        #region public void Update(BaseUserInfo userInfo, PurchaseInStockMainEntity PurchaseInStockMainEntity, List<ticketkindShopStockEntity> ticketkindShopEntityLst, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新采购入库单及门店库存
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="PurchaseInStockMainEntity">入库单</param>
        /// <param name="ticketkindShopEntityLst">门店库存</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        public void Update(BaseUserInfo userInfo, PurchaseInStockMainEntity PurchaseInStockMainEntity, List<ticketkindShopStockEntity> ticketkindShopEntityLst, out string statusCode, out string statusMessage)
        {
            // Status values are assigned only after a successful commit.
            statusCode = string.Empty;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened and closed around the business work.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Both managers below share this helper.
                            dbHelper.Open(BusinessDbConnection);
                            // The receipt update and the stock updates form one transaction.
                            dbHelper.BeginTransaction();
                            // Manager for the purchase receipt header.
                            PurchaseInStockMainManager mainManager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // The receipt header is updated before the stock rows.
                            mainManager.Update(PurchaseInStockMainEntity);
                            // The stock manager shares the same transaction.
                            ticketkindShopStockManager stockManager = new ticketkindShopStockManager(dbHelper, userInfo);
                            // Stock entries are only updated here. Unlike the composite Add, there
                            // is no Id check and no insert branch, so entries without an Id are
                            // passed to Update as well.
                            foreach (ticketkindShopStockEntity stock in ticketkindShopEntityLst)
                            {
                                // Each stock row is updated with the values the caller supplied.
                                stockManager.Update(stock);
                            }
                            // Header and stock commit together.
                            dbHelper.CommitTransaction();
                            // Success status after the commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message looked up through the receipt manager.
                            statusMessage = mainManager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            // Undoes the header and stock changes together.
                            dbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection last.
                    userCenterDbHelper.Close();
                }
            }
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, POSPanDianSheetEntity POSInStockSheetEntity, List<POSPanDianSheetDetailEntity> POSInStockSheetDetailEntityLst, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增盘点单及明细
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="POSInStockSheetEntity">盘点单</param>
        /// <param name="POSInStockSheetDetailEntityLst">盘点单明细</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>盘点单主键</returns>
        public string Add(BaseUserInfo userInfo, POSPanDianSheetEntity POSInStockSheetEntity, List<POSPanDianSheetDetailEntity> POSInStockSheetDetailEntityLst, out string statusCode, out string statusMessage)
        {
            // Same shape as the in-stock sheet Add, for stock-count sheets; the parameter names
            // keep the in-stock wording.
            string returnValue = "";
            // Set only after the commit.
            statusCode = string.Empty;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened and closed around the business work.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Both managers share this helper.
                            dbHelper.Open(BusinessDbConnection);
                            // Header and details in one transaction.
                            dbHelper.BeginTransaction();
                            // Manager for the stock-count sheet header.
                            POSPanDianSheetManager mainManager = new POSPanDianSheetManager(dbHelper, userInfo);
                            // The header insert returns the key that the method returns.
                            returnValue = mainManager.Add(POSInStockSheetEntity);
                            // The detail manager shares the transaction.
                            POSPanDianSheetDetailManager detailManager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // Details are inserted as received, without MainID being assigned
                            // here.
                            foreach (POSPanDianSheetDetailEntity detail in POSInStockSheetDetailEntityLst)
                            {
                                // One insert per detail.
                                detailManager.Add(detail);
                            }
                            // Header and details commit together.
                            dbHelper.CommitTransaction();
                            // Success status after the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            // Message looked up through the sheet manager.
                            statusMessage = mainManager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the header and any inserted details.
                            dbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection last.
                    userCenterDbHelper.Close();
                }
            }

            // The new stock-count sheet's key.
            return returnValue;
        }
        #endregion

        #region public void Update(BaseUserInfo userInfo, POSPanDianSheetEntity POSInStockSheetEntity, List<POSPanDianSheetDetailEntity> POSInStockSheetDetailEntityLst, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新盘点单，并重建明细
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="POSInStockSheetEntity">盘点单</param>
        /// <param name="POSInStockSheetDetailEntityLst">盘点单明细</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        public void Update(BaseUserInfo userInfo, POSPanDianSheetEntity POSInStockSheetEntity, List<POSPanDianSheetDetailEntity> POSInStockSheetDetailEntityLst, out string statusCode, out string statusMessage)
        {
            // Status values are set only after the commit.
            statusCode = string.Empty;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened and closed around the business work.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Both managers and the raw delete use this helper.
                            dbHelper.Open(BusinessDbConnection);
                            // The header update, the detail delete and the re-inserts form one
                            // transaction.
                            dbHelper.BeginTransaction();
                            // Manager for the stock-count sheet header.
                            POSPanDianSheetManager mainManager = new POSPanDianSheetManager(dbHelper, userInfo);
                            // The header is updated before its details are replaced.
                            mainManager.Update(POSInStockSheetEntity);
                            // Same delete-then-reinsert as the in-stock sheet update, against the
                            // POSPanDianSheetDetail table with the sheet Id bound as MainID. The
                            // parameter name keeps the in-stock wording but holds the stock-count
                            // sheet.
                            dbHelper.ExecuteNonQuery("delete from POSPanDianSheetDetail where MainID=" + dbHelper.GetParameter("MainID"), new IDbDataParameter[] { dbHelper.MakeParameter("MainID", POSInStockSheetEntity.Id) });
                            // Manager for the replacement details.
                            POSPanDianSheetDetailManager detailManager = new POSPanDianSheetDetailManager(dbHelper, userInfo);
                            // The given list fully replaces the old details; an empty list leaves
                            // none.
                            foreach (POSPanDianSheetDetailEntity detail in POSInStockSheetDetailEntityLst)
                            {
                                // Details are added as received.
                                detailManager.Add(detail);
                            }
                            // Commits header, delete and re-inserts together.
                            dbHelper.CommitTransaction();
                            // Success status after the commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message looked up through the sheet manager.
                            statusMessage = mainManager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            // Brings back the deleted details and the old header on failure.
                            dbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection last.
                    userCenterDbHelper.Close();
                }
            }
        }
        #endregion

        #region public void Update(BaseUserInfo userInfo, PurchaseInStockMainEntity PurchaseInStockMainEntity, List<PurchaseInStockEntity> PurchaseInStockEntityLst, List<ticketkindEntity> ticketkindEntityLst, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新采购入库单，重建明细并更新票种
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="PurchaseInStockMainEntity">入库单</param>
        /// <param name="PurchaseInStockEntityLst">入库明细</param>
        /// <param name="ticketkindEntityLst">票种</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        public void Update(BaseUserInfo userInfo, PurchaseInStockMainEntity PurchaseInStockMainEntity, List<PurchaseInStockEntity> PurchaseInStockEntityLst, List<ticketkindEntity> ticketkindEntityLst, out string statusCode, out string statusMessage)
        {
            // Set only after the commit.
            statusCode = string.Empty;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened and closed around the business work.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // All managers and the raw delete share this helper.
                            dbHelper.Open(BusinessDbConnection);
                            // Header update, detail rebuild and ticket kind updates form one
                            // transaction.
                            dbHelper.BeginTransaction();
                            // Manager for the purchase receipt header.
                            PurchaseInStockMainManager mainManager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // The receipt header is updated first.
                            mainManager.Update(PurchaseInStockMainEntity);
                            // Clears the PurchaseInStock detail rows of this receipt with a bound
                            // MainID before the new list is inserted. The delete is inside the
                            // transaction, so a later failure restores them.
                            dbHelper.ExecuteNonQuery("delete from PurchaseInStock where MainID=" + dbHelper.GetParameter("MainID"), new IDbDataParameter[] { dbHelper.MakeParameter("MainID", PurchaseInStockMainEntity.Id) });
                            // Manager for the rebuilt details.
                            PurchaseInStockManager detailManager = new PurchaseInStockManager(dbHelper, userInfo);
                            // The given list replaces the old details entirely.
                            foreach (PurchaseInStockEntity detail in PurchaseInStockEntityLst)
                            {
                                // Each new detail gets the receipt's Id as its MainID, so the
                                // rebuilt details point at the updated receipt whatever MainID the
                                // caller left on them.
                                detail.MainID = PurchaseInStockMainEntity.Id;
                                // Inserted with the MainID just set.
                                detailManager.Add(detail);
                            }
                            // Ticket kinds are updated after the details, in the same transaction,
                            // so their changes commit or roll back with the receipt.
                            ticketkindManager ticketkindManager = new ticketkindManager(dbHelper, userInfo);
                            foreach (ticketkindEntity ticketkind in ticketkindEntityLst)
                            {
                                // Each ticket kind is updated with the values the caller supplied.
                                ticketkindManager.Update(ticketkind);
                            }
                            // Commits header, details and ticket kinds together.
                            dbHelper.CommitTransaction();
                            // Success status after the commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message looked up through the receipt manager.
                            statusMessage = mainManager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            // Undoes the header update, the detail rebuild and the ticket kind
                            // changes together.
                            dbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection last.
                    userCenterDbHelper.Close();
                }
            }
        }
        #endregion

        #region public void Deleted(BaseUserInfo userInfo, string ID, out string statusCode, out string statusMessage)
        /// <summary>
        /// 设置采购入库单及其明细的删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ID">入库单主键</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        public void Deleted(BaseUserInfo userInfo, string ID, out string statusCode, out string statusMessage)
        {
            // Set only after the commit succeeds.
            statusCode = string.Empty;

            ///基础信息数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened and closed around the business work.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    ///业务数据库连接
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The manager and the raw update share this helper.
                            dbHelper.Open(BusinessDbConnection);
                            // The header flag and the detail flags change in one transaction.
                            dbHelper.BeginTransaction();
                            // Manager for the purchase receipt header.
                            PurchaseInStockMainManager manager = new PurchaseInStockMainManager(dbHelper, userInfo);
                            // Flags the receipt header through the manager by ID, with false as
                            // the second argument.
                            manager.SetDeleted(ID, false);
                            // Sets DeletionStateCode to 1 on every detail row of this receipt
                            // through direct SQL with a bound MainID; the rows are kept and only
                            // the flag changes. Running it in the same transaction as the header
                            // flag means both change together or neither does.
                            dbHelper.ExecuteNonQuery("update PurchaseInStock set DeletionStateCode=1  where MainID=" + dbHelper.GetParameter("MainID"), new IDbDataParameter[] { dbHelper.MakeParameter("MainID", ID) });
                            // Commits the header and detail flags together.
                            dbHelper.CommitTransaction();
                            // OKDelete is set only after the commit.
                            statusCode = StatusCode.OKDelete.ToString();
                            // Message looked up through the receipt manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            // Leaves both header and details unflagged when either step fails.
                            dbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection last.
                    userCenterDbHelper.Close();
                }
            }
        }
        #endregion
    }
}
