/*
 * Serves the payment split record table over WCF: every public method opens a user-center
 * connection, used for operation logs and exception records, and inside it a business connection
 * on which a tFenSoldalixRecordManager, or DbLogic for paging, reads or changes rows. Apart from
 * the last two Add overloads, each call is timed with StartDebug and EndDebug, writes a LogUtil
 * text line, and records failures through BaseExceptionManager on the user-center helper before
 * rethrowing. Reads write their operation log before querying, while updates build a before-update
 * log message first and record it after the change succeeds. The batch methods and the SetProperty
 * 04 and 05 overloads begin a transaction on the business helper, commit only after every step
 * succeeds, and roll back on any exception. The last two Add overloads mix raw SQL statements with
 * inserts inside one such transaction.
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
    /// 订单支付分账记录
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tFenSoldalixRecordService : MarshalByRefObject, ItFenSoldalixRecordService, ItFenSoldalixRecordServiceAuto
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "tFenSoldalixRecord";
        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #region 外部接口
        
        #region 无分页列表
        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表 01
        /// </summary>
        /// <param name="userInfo">当前登录用户</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件列值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug takes back at the end of the method;
            // because every failure is rethrown, EndDebug only runs when the whole call succeeds,
            // so failed calls leave no end timing.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo must not be null, since RealName is read here first. The values are joined
            // with commas for the text log, so a null values array makes string.Join throw
            // ArgumentNullException before any connection is opened, and an empty array logs an
            // empty list.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // A placeholder carrying the entity table name; on success it is replaced by the
            // manager's table, and on failure it is never returned because the exception is
            // rethrown.
            DataTable dt = new DataTable(tFenSoldalixRecordEntity.TableName);

            // The outer helper points at the user-center database and serves only the operation
            // log and exception records; the record data itself comes from the business database
            // opened below.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    // The operation log is written before the business query runs, so a call that
                    // fails later still leaves its entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The business helper is nested inside the user-center block so that a failure
                    // on it can still be recorded through the already open dbHelper in the inner
                    // catch.
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            // A new manager is built per request and bound to this business helper
                            // and user, so no manager state carries over between calls.
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // Selects rows whose fieldName column matches the given values, the
                            // log line above shows it as an in list, ordered by the sort code
                            // column; for example fieldName Code with values {A1, A2} asks for the
                            // rows coded A1 or A2.
                            dt = manager.GetDataTable(fieldName, values, tFenSoldalixRecordEntity.FieldSortCode);
                            // A DataTable must carry a table name to be serialized in a WCF reply,
                            // so the entity table name is set again on whatever table the manager
                            // returned.
                            dt.TableName = tFenSoldalixRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A failure in the business step is recorded here and rethrown; it
                            // then reaches the outer catch, which records the same exception a
                            // second time before it leaves the method.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on success and failure alike, before
                            // the user-center connection is closed by the outer finally.
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center connection, from writing the
                    // operation log, and anything rethrown by the inner block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, the reverse of the order in which
                    // the two connections were opened.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's table, renamed to the entity table name.
            return dt;
        }
        #endregion
        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表 02
        /// </summary>
        /// <param name="userInfo">当前登录用户</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Returns the columns chosen by selectField from rows filtered by the raw whereSql
            // text; null selectField and whereSql are handed to the manager as they are.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The three optional arguments are logged as they arrive, before the sort default
            // below is applied, so an omitted sort shows as empty in this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the sort code column: sort "" becomes
            // tFenSoldalixRecordEntity.FieldSortCode, while a caller's sort such as Code asc is
            // kept unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tFenSoldalixRecordEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(tFenSoldalixRecordEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    // The label 获取数据表02 keeps this overload's log entries apart from the other
                    // GetDataTable overloads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // The manager receives the already defaulted sort, so at this point
                            // sort is never null or empty.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = tFenSoldalixRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion
        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表 03
        /// </summary>
        /// <param name="userInfo">当前登录用户</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same flow as the whereSql overload, but the filter is a list of name/value pairs
            // instead of raw SQL text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString renders the pair list for the text log only; the list itself
            // reaches the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Applies the same default as overload 02: a null or empty sort becomes the sort code
            // column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tFenSoldalixRecordEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(tFenSoldalixRecordEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // The manager takes selectField before the parameter list, the reverse
                            // of this method's own parameter order, together with the defaulted
                            // sort.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tFenSoldalixRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion
        #endregion
        #region 分页列表
        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 取分页数据表 01
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="recordCount">out参数：返回记录数，用于计算总页数.</param>
        /// <param name="sort">为空：tFenSoldalixRecord.SortCode 排序栏位,可为多组合，如（tFenSoldalixRecord.Code asc，tFenSoldalixRecord.SortCode）.</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="selectField">选取栏位，如 tFenSoldalixRecord.SortCode，........</param>
        /// <param name="whereSql">条件，如（tFenSoldalixRecord.SortCode=2 or tFenSoldalixRecord.SortCode=3）</param>
        /// <param name="group">分组，如 tFenSoldalixRecord.SortCode</param>
        /// <returns>分页数据表.</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike the other list methods, this one does not build a manager; it calls
            // DbLogic.GetDataTableByPage directly with the entity's table name and Id column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the page index is logged; pageSize and group do not appear in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dt = new DataTable(tFenSoldalixRecordEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            // recordCount is assigned through DbLogic's out parameter and is the
                            // only assignment to it, so every normal return passes through this
                            // call. It gives the total of matching rows for page math: 45 rows
                            // with pageSize 20 make three pages. The Id column is passed as the
                            // key column, and sort goes through as given, with no default, unlike
                            // GetDataTable 02 and 03.
                            dt = DbLogic.GetDataTableByPage(businessDBHelper, out recordCount, tFenSoldalixRecordEntity.TableName, tFenSoldalixRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Named for the same WCF serialization reason as the other list
                            // methods.
                            dt.TableName = tFenSoldalixRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion
        #endregion
        #region 取单个实体
        #region public tFenSoldalixRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 取实体 01
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="id">id值.</param>
        /// <returns>分页数据表.</returns>
        public tFenSoldalixRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by id through the manager; the value returned is exactly what the
            // manager's GetEntity yields.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Starts null and is assigned only from the manager, so a caller must handle whatever
            // the manager gives back when no row has this id.
            tFenSoldalixRecordEntity entity = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // The id string is passed on unchanged; this method does no format
                            // check on it.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion
        #region public tFenSoldalixRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取实体 02
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="code">编号.</param>
        /// <returns>分页数据表.</returns>
        public tFenSoldalixRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Matches on the code column instead of the primary key; if several rows share a code,
            // which one is returned is decided inside the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            tFenSoldalixRecordEntity entity = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    // This entry uses the label 按编号取实体 instead of a numbered label.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // The code is forwarded unchanged; an empty code is sent to the
                            // manager as an empty string.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion
        #endregion
        #region 获取属性

        #region 编号取Id
        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="code">编号.</param>
        /// <returns>Id.</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Looks up one value, the Id column, of the row whose code column equals code, by
            // building a single key/value condition for the manager's GetProperty.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Left unassigned on purpose: every path reaching the return has passed through the
            // manager call, and every other path ends in a throw, so the compiler accepts the
            // return.
            string propertyValue;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // The condition pair is (FieldCode, code) and the target is FieldId;
                            // for example code R001 yields the Id string of the row coded R001.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(tFenSoldalixRecordEntity.FieldCode, code), tFenSoldalixRecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion
        #endregion
        #region 编号取Name
        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="code">编号.</param>
        /// <returns>Name.</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup as GetIdByCode, with the Name column as target instead of the Id column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string propertyValue;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // Condition (FieldCode, code), target FieldName; only the single value
                            // the manager returns is passed back.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(tFenSoldalixRecordEntity.FieldCode, code), tFenSoldalixRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion
        #endregion
        #region 取Id获取Name
        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="Id">Id.</param>
        /// <returns>Name.</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Same lookup pattern keyed on the primary key; the parameter Id is used in the
            // condition exactly as received.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string propertyValue;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // Condition (FieldId, Id), target FieldName; for example Id 15 returns
                            // the Name stored on row 15.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(tFenSoldalixRecordEntity.FieldId, Id), tFenSoldalixRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion
        #endregion
        #region 单个字段
        #region 01 通过Id获取
        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取属性 01
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="id">id值.</param>
        /// <param name="targetField">数据列名.</param>
        /// <returns>值.</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Generalises the lookups above: the condition is always the Id column, and the column
            // returned is whatever targetField names.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            // Assigned only inside the inner try; the throw in every catch is what lets the
            // compiler accept the return below.
            string propertyValue;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // targetField reaches the manager as a plain column name; nothing here
                            // checks it against the entity's known fields.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(tFenSoldalixRecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion
        #endregion
        #region 02 通过KeyValuePair获取
        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取属性 02
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="parameter">条件.</param>
        /// <param name="targetField">数据列名.</param>
        /// <returns>值.</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated for the log line, so a pair whose Value is
            // null throws NullReferenceException here before either connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string propertyValue;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // The pair is forwarded unchanged: its Key is the condition column and
                            // its Value is the value compared against it.
                            propertyValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion
        #endregion
        #region 03 通过List<KeyValuePair>获取
        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取属性 03
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="parameters">条件.</param>
        /// <param name="targetField">数据列名.</param>
        /// <returns>值.</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Takes several conditions at once; the manager receives the whole list and returns
            // one value of targetField.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string propertyValue;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // The list is forwarded as received, so an empty list reaches the
                            // manager with no conditions in it.
                            propertyValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion
        #endregion
        #endregion
        #region 更改属性
        #region 01 更改
        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 更改属性 01
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="id">id值.</param>
        /// <param name="parameters">参数.</param>
        /// <returns>影响行数.</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns named in parameters on the row with this id and returns the
            // affected count reported by the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Only the manager's count is ever returned; the zero start is replaced on success,
            // and on failure the method rethrows instead of returning it.
            int affectedCount = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no operation log is written on opening; the single
                    // entry for this call is written after the update succeeds.
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // GetUpdateLog runs before SetProperty, so whatever it reads from the
                            // stored row reflects the values as they were before this call changes
                            // them.
                            string logMessage = manager.GetUpdateLog(id, parameters);
                            // No transaction is begun; the update is a single manager call on the
                            // business helper.
                            affectedCount = manager.SetProperty(id, parameters);

                            // 按条件查询，更新前的记录，影响行数大于一条的情况，不建议用同步LOG
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logMessage);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affectedCount;
        }
        #endregion
        #endregion
        #region 02 更改
        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 更改属性 02
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="whereParameter">条件.</param>
        /// <param name="parameters">参数.</param>
        /// <returns>影响行数.</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Finds the row through one key/value condition, then updates it by id exactly as
            // overload 01 does.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int affectedCount = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // GetProperty returns a single string, so only one Id is taken from
                            // the condition; even if several rows match whereParameter, just that
                            // one id is updated and logged.
                            string id = manager.GetProperty(whereParameter, tFenSoldalixRecordEntity.FieldId);
                            // The before-update message is built for the resolved id, ahead of the
                            // change.
                            string logMessage = manager.GetUpdateLog(id, parameters);
                            affectedCount = manager.SetProperty(id, parameters);

                            // 按条件查询，更新前的记录，影响行数大于一条的情况，不建议用同步LOG
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + logMessage);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affectedCount;
        }
        #endregion
        #endregion
        #region 03 更改
        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 更改属性 03
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="whereParameters">条件.</param>
        /// <param name="parameters">参数.</param>
        /// <returns>影响行数.</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves every matching Id with GetProperties and updates the rows one at a time,
            // summing the per-row counts; three matching ids that each report 1 give 3, and no
            // match gives 0.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int affectedCount = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // No transaction is begun here, unlike overloads 04 and 05, so each
                            // row's update is its own step, and if one fails, the rows already
                            // updated in the loop are not rolled back by this method.
                            string[] ids = manager.GetProperties(whereParameters, tFenSoldalixRecordEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string logMessage = manager.GetUpdateLog(id, parameters);
                                affectedCount += manager.SetProperty(id, parameters);

                                // One log entry per row, written after that row's update, carrying
                                // the before-update message built just above it.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logMessage);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affectedCount;
        }
        #endregion
        #endregion
        #region 04 更改
        #region public int SetProperty(BaseUserInfo userInfo, string name, Object[] values,KeyValuePair<string, object> parameter)
        /// <summary>
        /// 更改属性 04
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="parameter">参数.</param>
        /// <returns>影响行数.</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, Object[] values,KeyValuePair<string, object> parameter)
        {
            // Finds every row whose name column holds one of values, then writes the single
            // parameter pair to each of them inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over the object array calls ToString on each element for the log text; a
            // null values array throws ArgumentNullException here before anything opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int affectedCount = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            // The transaction begins before the id lookup, so the lookup and all
                            // updates run on the same transactional connection.
                            businessDBHelper.BeginTransaction();
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // The ids come from the name column matching values; duplicate matches
                            // yield whatever the manager returns, and each returned id is updated
                            // once per occurrence.
                            string[] ids = manager.GetProperties(name, values, tFenSoldalixRecordEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string logMessage = manager.GetUpdateLog(id, parameter);
                                affectedCount += manager.SetProperty(id, parameter);

                                // The log call is given dbHelper, not the transactional business
                                // helper, so these entries go through a different connection than
                                // the business transaction that the rollback below undoes.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logMessage);
                            }
                            // Commit happens only after every id has been updated; an exception at
                            // any row reaches the catch and rolls back all updates made in this
                            // call.
                            businessDBHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback runs before the exception is recorded and rethrown.
                            businessDBHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affectedCount;
        }
        #endregion
        #endregion
        #region 05 更改
        #region public int SetProperty(BaseUserInfo userInfo, string name, Object[] values,List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 更改属性 05
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="parameters">参数.</param>
        /// <returns>影响行数.</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, Object[] values,List<KeyValuePair<string, object>> parameters)
        {
            // Like overload 04 but writes several columns per row, and it can skip the lookup when
            // the condition column is the Id column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int affectedCount = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            businessDBHelper.BeginTransaction();
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            string[] ids =  null;
                            // name is lowercased, so Id, ID and id all take the direct path, where
                            // the values themselves become the ids, converted with ToString and
                            // with null entries kept as null: values {5, "A7", null} give ids
                            // {"5", "A7", null}. Any other column name resolves ids through
                            // GetProperties. A null name throws NullReferenceException here,
                            // inside the try, so the transaction is rolled back.
                            if (name.ToLower()!="id")
                                 ids = manager.GetProperties(name, values, tFenSoldalixRecordEntity.FieldId);
                            else
                                 ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Every id, including a null one from the direct path, is handed to
                            // both GetUpdateLog and SetProperty.
                            foreach (string id in ids)
                            {
                                string logMessage = manager.GetUpdateLog(id, parameters);
                                affectedCount += manager.SetProperty(id, parameters);

                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logMessage);
                            }
                            // Reached only when every row has been updated; otherwise the catch
                            // rolls everything back.
                            businessDBHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDBHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affectedCount;
        }
        #endregion
        #endregion
        #endregion


        #region 批量更新属性
        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids[i] with updateValues[i] and writes that value into updateField on each
            // row, all in one transaction; the result is the sum of per-row counts. For example
            // ids {"a","b"} with updateValues {"1","2"} set updateField to "1" on row a and "2" on
            // row b.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log, so a null ids or updateValues array throws
            // ArgumentNullException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： " +
                "条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int affectedCount = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    //设置批量属性
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // The length check runs before the transaction begins, so mismatched
                            // arrays, such as three ids and two values, fail before any row is
                            // touched.
                            if (ids.Length != updateValues.Length)
                            {
                                // The mismatch exception is recorded here and then propagates into
                                // the catch below, which records it again.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            businessDBHelper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids; the
                            // equal-length check above keeps updateValues[i] in range.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The pair is built twice, once for the log message and once for
                                // the update, from the same updateField and value.
                                string logMessage = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                affectedCount += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logMessage);
                                i++;
                            }
                            // Commits only after every pair has been applied.
                            businessDBHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDBHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affectedCount;
        }
        #endregion
        #endregion

        #region 批量设置属性By编号
        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 批量设置属性By编号
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Updates by code instead of by id: for each codes[i] it sets updateField to
            // updateValues[i] on the rows whose code column equals codes[i], in one transaction,
            // and returns the summed counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： " +
                "条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int affectedCount = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // No operation log is written on opening; entries are written per code inside
                    // the loop.
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // Here the manager is created before BeginTransaction, unlike
                            // SetProperty 04 and 05; it uses the same business helper either way,
                            // so its calls still run inside the transaction.
                            businessDBHelper.BeginTransaction();
                            // updateValues must have at least as many entries as codes: with codes
                            // {c1, c2} and updateValues {v1}, the second pass throws
                            // IndexOutOfRangeException and every change made in this call is
                            // rolled back.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The manager's SetProperty receives a condition pair and an
                                // update pair, so the count added is whatever that call reports
                                // for the code condition.
                                affectedCount += manager.SetProperty(new KeyValuePair<string, object>(tFenSoldalixRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));

                                // The entry records the code, the field and the new value; no
                                // before-update message is built here.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            businessDBHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDBHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return affectedCount;
        }
        #endregion
        #endregion

        #region 多个字段
        #region 通过条件获取
        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 获取属性 01
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="fieldName">条件列名.</param>
        /// <param name="values">条件列值.</param>
        /// <param name="targetField">数据列名.</param>
        /// <returns>值.</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField value of every row whose fieldName column matches one of
            // values, as a string array; the manager's same lookup resolves ids in SetProperty 04
            // and 05 and in BatchSetDeleteByCodes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] propertyValues;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // The values array is forwarded unchanged, so the order and duplicates
                            // of the result are decided by the manager.
                            propertyValues = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
        #endregion
        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 获取属性 02
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="whereParameters">条件.</param>
        /// <param name="targetField">数据列名.</param>
        /// <returns>值.</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Same as GetProperties 01 but filtered by a list of key/value conditions; SetProperty
            // 03 uses the manager's version of this lookup to collect ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] propertyValues;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // Only the targetField column of each matching row is returned.
                            propertyValues = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
        #endregion
        #endregion
        #endregion

        #region 添加
        #region public string Add(BaseUserInfo userInfo, tFenSoldalixRecordEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 添加新实体.
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="entity">新增的实体.</param>
        /// <returns>已经插入的实体Id.</returns>
        public string Add(BaseUserInfo userInfo, tFenSoldalixRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity without a transaction and returns the id string produced by
            // AddEntity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string returnValue = string.Empty;
            // Both out parameters must be assigned before a normal return: statusCode is preset
            // here, while statusMessage is assigned only after the insert.
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {

                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);

                            // 插入
                            returnValue = manager.AddEntity(entity);

                            // The status becomes OKAdd only after AddEntity returns, and
                            // GetStateMessage looks up the message for that code.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // The log entry includes the new id and exists only for successful
                            // inserts.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        #endregion
        #region 编辑
        #region public int Update(BaseUserInfo userInfo, tFenSoldalixRecordEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 编辑实体.
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="entity">需要编辑的实体.</param>
        /// <returns>影响行数.</returns>
        public int Update(BaseUserInfo userInfo, tFenSoldalixRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates a whole entity in one call, capturing a before-update log message first, and
            // returns the count from UpdateEntity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            string logMessage = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);
                            // GetUpdateLog runs before UpdateEntity, so whatever it compares is
                            // read while the stored row still holds its old values.
                            logMessage = manager.GetUpdateLog(entity);
                            returnValue = manager.UpdateEntity(entity);

                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The entry is keyed by entity.Id and written only after UpdateEntity
                            // and the status lookup have succeeded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logMessage);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        #endregion
        #region 删除
        #region 01 根据Id删除
        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 置删除标志 01
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="id">执行删除的实体Id.</param>
        /// <returns>影响行数.</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Calls the manager's SetDeleted for one id with the flag argument false and returns
            // the count it reports.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    // This entry is written before the business change, so it exists even if
                    // SetDeleted later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);

                            // The false flag is fixed by this service; callers cannot choose the
                            // other value.
                            returnValue = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        #endregion
        #region 02 根据键值对删除
        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 置删除状态 02
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="parameter">用于识别待删除实体的键值对.</param>
        /// <returns>影响行数.</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs here and again in the operation log, so a pair with
            // a null Value throws before the business helper is created.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);

                            // The single pair is wrapped in a one-element array to reach the
                            // manager's array overload; no flag argument is passed, unlike
                            // overloads 01 and 03.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        #endregion
        #region 03 根据键值对列表删除
        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 置删除状态 03
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="parameters">用于识别的键值对.</param>
        /// <returns>影响行数.</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Passes the whole condition list to the manager with the flag false; an empty list is
            // forwarded as it is, and what it matches is decided by the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    // The parameters are rendered again for the operation log, which is written
                    // before the change.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);

                            returnValue = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        #endregion
        #region 04 根据编码删除
        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 置删除状态 04
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="code">执行删除的实体code.</param>
        /// <returns>影响行数.</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Builds a one-element condition on the code column and sends it through the same
            // manager overload that SetDeleted 02 uses.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);

                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tFenSoldalixRecordEntity.FieldCode, code) });

                            // Unlike the other SetDeleted overloads, this entry is written after
                            // the change, so a failed call leaves no operation log entry, only the
                            // exception record.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        #endregion
        #region 批量新增
        #region public string BatchAdd(BaseUserInfo userInfo, tFenSoldalixRecordEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="entities">新增的实体列表.</param>
        /// <returns></returns>
        public string BatchAdd(BaseUserInfo userInfo, tFenSoldalixRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts all entities in one transaction and returns the id from the last AddEntity
            // call. With three entities the result is the third entity's id; with an empty array
            // the loop does nothing, an empty transaction commits and string.Empty is returned.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            // The transaction begins before the manager is created, so every
                            // AddEntity call below runs inside it.
                            businessDBHelper.BeginTransaction();
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);

                            foreach (tFenSoldalixRecordEntity entity in entities)
                            {
                                // 插入
                                returnValue = manager.AddEntity(entity);

                                // One entry per inserted entity, written right after its insert
                                // through the user-center helper rather than the transactional
                                // business helper.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }

                            // The status values are set before the commit; if the commit throws,
                            // the exception propagates and they are not seen by the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // Commits only after every entity was inserted; a failure on any of
                            // them rolls back all inserts in the batch.
                            businessDBHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDBHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        #endregion
        #region 批量编辑
        #region public int BatchUpdate(BaseUserInfo userInfo, tFenSoldalixRecordEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量编辑
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="entities">批量编辑的实体.</param>
        /// <returns>影响行数.</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tFenSoldalixRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and returns the summed counts: two entities
            // reporting 1 each give 2, and an empty array gives 0 after an empty commit.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            businessDBHelper.BeginTransaction();
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);

                            foreach (tFenSoldalixRecordEntity entity in entities)
                            {
                                // Each entity's message is built before its own update, so the
                                // before-then-after order holds per entity throughout the batch.
                                string logMessage = manager.GetUpdateLog(entity);
                                returnValue += manager.UpdateEntity(entity);

                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + logMessage);
                            }

                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // Commits after the last entity; any failing entity rolls back the
                            // whole batch.
                            businessDBHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDBHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        #endregion
        #region 批量删除
        #region 01 根据ids批量删除
        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量置删除状态 01
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="ids">执行删除的实体Id列表.</param>
        /// <returns>影响行数.</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Passes the whole id array to the manager's SetDeleted in a single call with the flag
            // false, inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    // The operation log lists all ids and is written before the transaction
                    // begins.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {

                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);

                            // The transaction wraps just this one manager call, so if the manager
                            // processes the ids one at a time, a failure partway also rolls back
                            // the earlier ones.
                            businessDBHelper.BeginTransaction();
                            returnValue = manager.SetDeleted(ids, false);
                            businessDBHelper.CommitTransaction();

                        }
                        catch (Exception ex)
                        {
                            businessDBHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        #endregion
        #region 02 根据编号批量删除
        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量置删除状态 02
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="codes">执行删除的实体编号列表.</param>
        /// <returns>影响行数.</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Converts codes to ids first, then applies the delete flag by id in one transaction,
            // and logs the resolved ids afterwards.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int returnValue = 0;
            // Declared outside the blocks, but only the inner block assigns and reads it.
            string[] ids = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tFenSoldalixRecordManager manager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);

                            // The code-to-id lookup runs before BeginTransaction, so it sits
                            // outside the transaction that wraps the deletion.
                            ids = manager.GetProperties(tFenSoldalixRecordEntity.FieldCode, codes, tFenSoldalixRecordEntity.FieldId);
                            businessDBHelper.BeginTransaction();
                            returnValue = manager.SetDeleted(ids, false);
                            businessDBHelper.CommitTransaction();
                            // The entry records the resolved ids rather than the given codes and
                            // is written only after a successful commit.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDBHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        #endregion
        #endregion
        #endregion
        #endregion
        #endregion

        #region 业务处理逻辑

        #region 充值事务
        /// <summary>
        /// 充值事务 --- 一卡通
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="tFenSoldalixRecordEntityLst">分账记录表</param>
        /// <param name="UpdateLst">更新语句</param>
        public string Add(BaseUserInfo userInfo, List<tFenSoldalixRecordEntity> tFenSoldalixRecordEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage)
        {
            // Runs every statement in UpdateLst, then inserts every entity, inside one business
            // transaction that commits only after all of them succeed. This overload does no
            // timing and writes no text log, operation log or exception record.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            // statusMessage stays empty on success; only the finally below sets it, when a
            // transaction is still open there.
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {

                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            // The transaction begins before the first statement, so the raw SQL
                            // updates and the inserts below share it.
                            businessDBHelper.BeginTransaction();

                            // Statements run in list order, each as its own ExecuteNonQuery, and
                            // all of them before any insert; the strings are executed as given, so
                            // callers pass complete SQL text.
                            for (int i = 0; i < UpdateLst.Count; i++)
                                businessDBHelper.ExecuteNonQuery(UpdateLst[i]);

                            //  tFenSoldalixRecord
                            tFenSoldalixRecordManager tFenSoldalixRecordmanager = new tFenSoldalixRecordManager(businessDBHelper, userInfo);

                            // Inserts go through the manager's Add rather than AddEntity, and its
                            // return value is not kept.
                            foreach (tFenSoldalixRecordEntity singleEntity in tFenSoldalixRecordEntityLst)
                            {
                                // 插入
                                tFenSoldalixRecordmanager.Add(singleEntity);
                            }

                            // The commit comes before statusCode is set, so OKAdd is reported only
                            // for a committed transaction.
                            businessDBHelper.CommitTransaction();

                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception ex)
                        {
                            // InTransaction is checked because the exception may come from Open or
                            // BeginTransaction, before any transaction exists to roll back.
                            if (businessDBHelper.InTransaction)
                                businessDBHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // After a commit, or after the rollback in the catch, the helper is
                            // expected to report no open transaction, so this branch only acts
                            // when one is still open; it then rolls back and sets the retry
                            // message.
                            if (businessDBHelper.InTransaction)
                            {
                                businessDBHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }

                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch only rethrows; nothing is recorded for failures in this
                    // method.
                    throw ex;

                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // returnValue is never reassigned, so a normal return gives string.Empty and the
            // outcome is carried by statusCode.
            return returnValue;
        }

        /// <summary>
        /// 新增店铺统计实体
        /// </summary>
        /// <param name="userInfo">当前登录用户.</param>
        /// <param name="tShopCountRecordEntity">店铺统计实体表</param>
        /// <param name="sql">sql</param>
        public string Add(BaseUserInfo userInfo, tShopCountRecordEntity tShopCountRecordEntity, string sql, out string statusCode, out string statusMessage)
        {
            // Inserts one shop statistics entity through tShopCountRecordManager and then runs one
            // SQL statement, both in one business transaction, with the insert first.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {

                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            businessDBHelper.BeginTransaction();

                            // A different manager type is used here, bound to the same
                            // transactional business helper, so its insert joins the transaction.
                            tShopCountRecordManager Shopmanager = new tShopCountRecordManager(businessDBHelper, userInfo);
                            Shopmanager.Add(tShopCountRecordEntity);

                            // The statement runs after the insert; if it throws, the insert is
                            // rolled back with it.
                            businessDBHelper.ExecuteNonQuery(sql);

                            businessDBHelper.CommitTransaction();
                            // OKAdd is set only after the commit, as in the list overload.
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception ex)
                        {
                            // Same guarded rollback as the list overload: only roll back when a
                            // transaction was actually begun.
                            if (businessDBHelper.InTransaction)
                                businessDBHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Only acts when a transaction is still open at this point, then rolls
                            // back and sets the retry message.
                            if (businessDBHelper.InTransaction)
                            {
                                businessDBHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }

                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;

                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Like the list overload, a normal return gives string.Empty; statusCode carries the
            // result.
            return returnValue;
        }
        #endregion
        #endregion
    }
}
