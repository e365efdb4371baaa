/*
 * Serves reads and writes on the card split record table as a WCF service, and each public method
 * hands its real work to a tCardSplitRecordManager. Every method follows the same path. It starts
 * debug timing and writes a text log line. It then opens a user-center connection, used only for
 * audit rows and exception logs, and inside it a business connection on which the manager runs the
 * query or change. On failure the exception is logged through the user-center connection and
 * rethrown, and both connections are closed in finally blocks before timing ends. The batch
 * methods and the name/values overloads of SetProperty run their writes inside a business
 * transaction; the other methods issue each statement on its own.
 */
using System;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using System.Collections.Generic;
using DotNet.Utilities;
using System.Data.SqlTypes;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 卡分账记录服务(tCardSplitRecord),写法同其它表的服务
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tCardSplitRecordService : MarshalByRefObject, ItCardSplitRecordService, ItCardSplitRecordServiceAuto
    {
        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "tCardSplitRecord";
        /// <summary>
        /// 数据库连接，没有业务标识就是用户中心
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 取得数据表
        /// <summary>
        /// 取得数据表
        /// </summary>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug takes at the end to time the call.
            // EndDebug is reached only on success, because every failure path rethrows before
            // getting there, so a failed call produces no end timing.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join writes the condition into the text log. For example, fieldName "Code"
            // with values {"A","B"} logs as Code in (A,B). A null values array makes Join throw
            // ArgumentNullException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table carrying the entity's table name. On success it is replaced
            // by the table the manager returns.
            DataTable dt = new DataTable(tCardSplitRecordEntity.TableName);
            // The user-center helper is created first and disposed last. It therefore outlives the
            // business helper and is still open when a business-side failure has to be logged
            // through it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Must be opened before the audit row below, because BaseLogManager writes
                    // that row through this helper.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the query runs, so a read that fails
                    // afterwards still leaves an access record in the user center.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            // The business database is reached through a second helper. The
                            // manager is built on this helper only and never sees the user-center
                            // one.
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // This overload always orders by FieldSortCode, because the signature
                            // gives the caller no sort argument.
                            dt = tCardSplitRecordManager.GetDataTable(fieldName, values, tCardSplitRecordEntity.FieldSortCode);
                            // Set after the call so the returned table carries the entity's table
                            // name whatever name the manager gave it.
                            dt.TableName = tCardSplitRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Business-side failures are logged through the user-center helper,
                            // which is still open at this point. The exception is then rethrown to
                            // the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure alike. The enclosing using then
                            // disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch receives failures from opening the user center or writing the
                    // audit row. It also receives anything rethrown by the inner block, so an
                    // inner failure is passed to LogException here as well.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed only after the inner block has finished, so exception logging from
                    // the inner catch still has an open connection.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 取得数据表getdatatable(BaseUserInfo userInfo)
        /// <summary>
        /// 取得数据表
        /// </summary>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are logged exactly as given. A null argument appears
            // as empty text, because string concatenation treats null as empty.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT："+selectField+"，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode, so the manager always receives an
            // ordering. For example, "" becomes FieldSortCode, while "Id DESC" passes through
            // unchanged.
            if (String.IsNullOrEmpty(sort))
            {
                sort = tCardSplitRecordEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tCardSplitRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The label "获取数据表02" identifies this overload in the audit log and sets it
                    // apart from the other GetDataTable overloads.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // selectField and whereSql reach the manager unchanged, null included.
                            // How null is treated is decided inside the manager.
                            dt = tCardSplitRecordManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = tCardSplitRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally 
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取得数据表，自定义条件取表
        /// </summary>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the condition list into text for this log line
            // only. The query itself receives the list as it is.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the whereSql overload: an empty sort becomes FieldSortCode before
            // the query.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tCardSplitRecordEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tCardSplitRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // The manager takes the arguments in a different order from this
                            // method's signature: selectField first, then the condition list, then
                            // sort.
                            dt = tCardSplitRecordManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tCardSplitRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取得分页数据列表
        /// </summary>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">索引页</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="selectField">查询列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns>分页数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line records pageIndex but not pageSize, so two calls that differ only in
            // page size look the same in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex + "");
            // Unlike the two overloads above, this method does not replace an empty sort with
            // FieldSortCode. The sort goes to DbLogic exactly as given.
            DataTable dt = new DataTable(tCardSplitRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging goes through DbLogic instead of the manager, with the table
                            // name and FieldId passed as the key column. recordCount is filled by
                            // this call. If the call throws, recordCount is never assigned, which
                            // the compiler allows because the method then exits by exception.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tCardSplitRecordEntity.TableName, tCardSplitRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed as in the other table readers, so callers always see the
                            // entity's table name on a returned page.
                            dt.TableName = tCardSplitRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 取得实体
        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
        public tCardSplitRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // The local variable shares its name with the entity type. Later references such as
            // tCardSplitRecordEntity.FieldId in other methods still resolve to the type's static
            // members.
            tCardSplitRecordEntity tCardSplitRecordEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the lookup, so a lookup that fails is still
                    // recorded as attempted.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // Looks up by primary key. Whatever the manager returns is passed back
                            // to the caller unchanged.
                            tCardSplitRecordEntity = tCardSplitRecordManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return tCardSplitRecordEntity;
        }
        
        /// <summary>
        /// 根据编号获取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public tCardSplitRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log uses the method name GetEntityByCode instead of a numbered label like
            // the other readers.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tCardSplitRecordEntity tCardSplitRecordEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // Looks up by the code column instead of the key. If several rows
                            // share a code, which one is returned is decided by the manager.
                            tCardSplitRecordEntity = tCardSplitRecordManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return tCardSplitRecordEntity;
        }
        #endregion

        #region 取得主键值
        /// <summary>
        /// 根据编号获取主键值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Starts empty and is replaced on every successful path by the GetProperty result. On
            // failure the method throws instead of returning this initial value.
            string result = "";
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // A reverse lookup: the condition pair is (FieldCode, code) and the
                            // target column is FieldId. For example, code "C01" yields the Id of
                            // the row whose Code is C01.
                            result = tCardSplitRecordManager.GetProperty(new KeyValuePair<string, object>(tCardSplitRecordEntity.FieldCode, code), tCardSplitRecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据编号获取名称值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Starts empty, as in GetIdByCode.
            string result = "";
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // Uses the same code condition as GetIdByCode but reads FieldName
                            // instead of FieldId.
                            result = tCardSplitRecordManager.GetProperty(new KeyValuePair<string, object>(tCardSplitRecordEntity.FieldCode, code), tCardSplitRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据Id值获取名称值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Replaced on success by the name read from the row. Failures throw instead of
            // returning this empty string.
            string result = "";
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // The condition column is FieldId, paired directly with the Id
                            // argument, and the column read is FieldName.
                            result = tCardSplitRecordManager.GetProperty(new KeyValuePair<string, object>(tCardSplitRecordEntity.FieldId, Id), tCardSplitRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 列取得一个值
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标字段</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Holds the single column value. It stays "" only if the method throws before
            // assignment, and in that case nothing is returned.
            string value = "";
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // Wraps id into a single (FieldId, id) pair, so this overload comes
                            // down to the pair-based lookup. targetField names the column to read
                            // and is chosen by the caller.
                            value = tCardSplitRecordManager.GetProperty(new KeyValuePair<string, object>(tCardSplitRecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        
        /// <summary>
        /// 列取得一个值
        /// </summary>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any connection opens. A pair whose Value is
            // null therefore throws NullReferenceException here, and no audit or exception row is
            // written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string value = "";
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // The caller's pair is used as the condition, so the condition column
                            // can be any column, not only the key.
                            value = tCardSplitRecordManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        
        /// <summary>
        /// 列取得一个值
        /// </summary>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is rendered for the text log. Whether the conditions
            // combine with AND or OR is up to the manager's GetProperty.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string value = "";
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // The list is passed through unchanged, and the manager returns a
                            // single value for the target column.
                            value = tCardSplitRecordManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键(Id)</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the id and the full list of new column values go into the text log before
            // anything is written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // No audit row is written at this point. This method records its audit entry
                    // only after SetProperty succeeds, so a failed update leaves only the
                    // exception log.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // GetUpdateLog is called while the row still holds its old values,
                            // because SetProperty runs only after it.
                            string updateLog = tCardSplitRecordManager.GetUpdateLog(id, parameters);
                            // No transaction is opened. This single update stands on its own once
                            // the manager returns.
                            result = tCardSplitRecordManager.SetProperty(id, parameters);
                            // The audit row carries the GetUpdateLog text and goes through the
                            // user-center helper, a separate connection from the business update.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        
        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">条件(Key,Value)</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the where pair and the update list are rendered with ParametersToString for the
            // text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // The condition is first reduced to one Id through GetProperty, so
                            // only that one row is updated even when the condition would match
                            // several. Which row is chosen depends on the manager's GetProperty.
                            string id = tCardSplitRecordManager.GetProperty(whereParameter, tCardSplitRecordEntity.FieldId);
                            // The change log and the update both use the resolved Id, not the
                            // original condition.
                            string updateLog = tCardSplitRecordManager.GetUpdateLog(id, parameters);
                            // Returns the affected-row count from the manager for that single Id.
                            result = tCardSplitRecordManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件数组</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);

                            // GetProperties collects the Id of every row matching the conditions.
                            // The loop then updates rows one at a time so each gets its own change
                            // log. For example, three matching Ids give three SetProperty calls,
                            // and result is the sum of their counts.
                            string[] ids = tCardSplitRecordManager.GetProperties(whereParameters, tCardSplitRecordEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Built per row before that row's update, so each log reflects the
                                // row as it stood before this call touched it.
                                string updateLog = tCardSplitRecordManager.GetUpdateLog(id, parameters);
                                // No transaction wraps the loop. If the third update fails, the
                                // first two stay written and their audit rows remain.
                                result += tCardSplitRecordManager.SetProperty(id, parameters);
                                // One audit row is written per updated Id, each tagged "设置属性03".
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">条件Key</param>
        /// <param name="values">条件Value</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and every
                            // update share it. Commit happens only after the whole loop.
                            dbHelper.BeginTransaction();
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);

                            // Collects the Ids of rows whose name column holds any of values. For
                            // example, name "Code" with {"A","B"} gathers every row whose Code is
                            // A or B.
                            string[] ids = tCardSplitRecordManager.GetProperties(name, values, tCardSplitRecordEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = tCardSplitRecordManager.GetUpdateLog(id, parameter);
                                // Only the one column in parameter changes on each row. Counts
                                // from each row are summed into result.
                                result += tCardSplitRecordManager.SetProperty(id, parameter);
                                // Audit rows go through the user-center connection, which is not
                                // part of the business transaction. They stay written even if a
                                // later update rolls the business changes back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Reached only when every update succeeded. Nothing from the loop is
                            // kept in the business database before this commit.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback undoes every update made in the loop. The summed result is
                            // discarded, because the exception is rethrown instead of returned.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置属性，条件为null取ID
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">条件Key</param>
        /// <param name="values">条件Value</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join logs the values array, so a null array throws here, before any
            // connection or transaction exists.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction covers both branches below, including the lookup
                            // branch, as well as every update.
                            dbHelper.BeginTransaction();
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);

                            string[] ids = null;
                            // Any letter case of "id" (such as "ID" or "Id") takes the direct
                            // branch, and every other column name goes through a lookup query. A
                            // null name throws NullReferenceException at ToLower inside the
                            // transaction, and the catch rolls it back.
                            if (name.ToLower() != "id")//针对ID用户可能传入null，此种形式性能极优
                            {
                                // For a non-Id column, the matching Ids are read through the same
                                // business helper, so the lookup is inside the transaction.
                                ids = tCardSplitRecordManager.GetProperties(name, values, tCardSplitRecordEntity.FieldId);
                            }
                            else
                            {
                                // values are used as the Ids themselves, with null kept as null
                                // and everything else converted with ToString. For example, {1001,
                                // null, "x9"} becomes {"1001", null, "x9"}.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Each Id in turn, including a null one, is passed to GetUpdateLog and
                            // SetProperty. The affected-row counts add up into result.
                            foreach (string id in ids)
                            {
                                string updateLog = tCardSplitRecordManager.GetUpdateLog(id, parameters);
                                result += tCardSplitRecordManager.SetProperty(id, parameters);
                                // Per-row audit rows are written outside the business transaction,
                                // as in SetProperty04.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">主键数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">对应更新值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the text log, so a null ids or null updateValues array
            // throws here before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) +"）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The start marker goes into the audit log before any check. A call rejected
                    // for mismatched lengths still leaves this row.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. For example, 3 ids with 2 values are rejected here before any
                            // row changes.
                            if (ids.Length != updateValues.Length)
                            {
                                // The exception is logged through the user-center helper at the
                                // point of detection and then thrown into the enclosing catch
                                // blocks.
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                                throw exception;
                            }
                            // The transaction starts only after the length check has passed.
                            dbHelper.BeginTransaction();
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // updateValues[i] is the value for the i-th id. For example, ids
                                // {a,b} with values {1,2} set a's column to 1 and b's to 2.
                                string updateLog = tCardSplitRecordManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Each row gets a single-column update, and the per-row counts are
                                // summed into result.
                                result += tCardSplitRecordManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // i advances once per foreach step, which keeps each id matched to
                                // its value.
                                i++;
                            }
                            // All the paired updates become visible together at this commit, or
                            // none of them do if any step throws.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据编号批量设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">对应更新值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Codes and values are both joined for the text log, so a null array throws here
            // before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // The manager is built before BeginTransaction. Both the manager and
                            // the transaction use the same dbHelper.
                            dbHelper.BeginTransaction();
                            int i = 0;
                            // The position i of each code selects its value in updateValues.
                            // updateValues must have at least as many entries as codes; otherwise
                            // updateValues[i] throws IndexOutOfRangeException and the catch rolls
                            // everything back.
                            foreach (string code in codes)
                            {
                                // Updates by the code pair directly, without first resolving an
                                // Id. No GetUpdateLog text is produced for these rows.
                                result += tCardSplitRecordManager.SetProperty(new KeyValuePair<string, object>(tCardSplitRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Instead of a change log, the audit row records the code, the
                                // column and the new value.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // Commits all per-code updates together. Audit rows written during the
                            // loop are already in the user center by this point.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region GetProperties取得属性数据
        /// <summary>
        /// 同一列取得多个值
        /// </summary>
        /// <param name="fieldName">条件Key</param>
        /// <param name="values">条件Value</param>
        /// <param name="targetField">目标字段</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log shows the condition as fieldName in (values), the same shape used by the
            // name/values overloads of SetProperty.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
            // Assigned from the manager on success. Failures throw, so a caller never receives
            // this initial null from a failed call.
            string[] propertys = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // Returns one entry per matching row for targetField. The order of
                            // entries is whatever the manager produces.
                            propertys = tCardSplitRecordManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertys;
        }
        
        /// <summary>
        /// 同一条件列取得多个值
        /// </summary>
        /// <param name="whereParameters">条件数组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Same pattern as the fieldName/values overload, but the conditions come as a
            // key/value list.
            string[] propertys = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // The condition list goes to the manager unchanged.
                            propertys = tCardSplitRecordManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertys;
        }
        #endregion

        #region 增加tCardSplitRecordEntity 实体
        /// <summary>
        /// 增加Entity 实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">tCardSplitRecordEntity 实体类</param>
        /// <param name="statusCode">执行状态编码</param>
        /// <param name="statusMessage">执行状态信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, tCardSplitRecordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string result = string.Empty;
            // statusCode is set empty up front. statusMessage is assigned only after AddEntity
            // succeeds, which the compiler accepts because every other path ends in a throw.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // AddEntity returns the new key as a string. That key becomes the
                            // method's result and the Id written in the audit row.
                            result = tCardSplitRecordManager.AddEntity(entity);
                            // OKAdd is converted to its enum name, and the manager looks up the
                            // matching message text from that name.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tCardSplitRecordManager.GetStateMessage(statusCode);
                            // The audit row is written after the insert, so a failed insert leaves
                            // only the exception log.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 更新tCardSplitRecordEntity 实体
        /// <summary>
        /// 更新Entity 实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">tCardSplitRecordEntity 实体类</param>
        /// <param name="statusCode">执行状态编码</param>
        /// <param name="statusMessage">执行状态信息</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, tCardSplitRecordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Declared before the connections are opened. It is filled from the entity inside the
            // business block.
            string updateLog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // GetUpdateLog(entity) runs before UpdateEntity, while the stored row
                            // still holds its old values.
                            updateLog = tCardSplitRecordManager.GetUpdateLog(entity);
                            // Returns the affected-row count for the entity's row as reported by
                            // the manager.
                            result = tCardSplitRecordManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tCardSplitRecordManager.GetStateMessage(statusCode);
                            // The audit text combines the entity's Id with the update log built
                            // before the write.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 删除 tCardSplitRecordEntity 实体
        /// <summary>
        /// 删除 Entity 实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike the update methods, the audit row is written before the delete runs,
                    // so it exists even when the delete fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // Returns the manager's affected-row count for this Id.
                            result = tCardSplitRecordManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 删除 Entity 实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件(Key,Value)</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs here and again for the audit row. A null Value
            // throws NullReferenceException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The condition is recorded as key=value text before the delete runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // The caller's pair is the whole condition, so any column can select
                            // the rows to delete.
                            result = tCardSplitRecordManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 删除 Entity 实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件数组</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The full condition list is recorded before the delete runs, as in the other
                    // SetDeleted overloads.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // The list goes to the manager unchanged, and its affected-row count
                            // is returned.
                            result = tCardSplitRecordManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据编号删除 Entity 实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // Deletes through the (FieldCode, code) pair. Unlike the other
                            // SetDeleted overloads, the audit row below is written only after the
                            // delete returns.
                            result = tCardSplitRecordManager.SetDeleted(new KeyValuePair<string, object>(tCardSplitRecordEntity.FieldCode, code));
                            // Logs only the code, not the Ids of the rows that were affected.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量增加tCardSplitRecordEntity 实体
        /// <summary>
        /// 批量增加Entity 实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">tCardSplitRecordEntity 实体类数组</param>
        /// <param name="statusCode">执行状态编码</param>
        /// <param name="statusMessage">执行状态信息</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tCardSplitRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the manager is created. Every
                            // AddEntity in the loop runs on dbHelper, so a failure on any entity
                            // rolls back all earlier inserts from this call.
                            dbHelper.BeginTransaction();
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // An empty entities array skips the loop and commits nothing. It
                            // returns string.Empty with status OKAdd.
                            foreach (tCardSplitRecordEntity t in entities)
                            {
                                result = tCardSplitRecordManager.AddEntity(t);//取最后一次
                                // One audit row per inserted entity, written outside the business
                                // transaction. These rows remain even if a later insert forces a
                                // rollback.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set once after the loop, not per entity.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tCardSplitRecordManager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量更新tCardSplitRecordEntity 实体
        /// <summary>
        /// 批量更新Entity 实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">tCardSplitRecordEntity 实体类数组</param>
        /// <param name="statusCode">执行状态编码</param>
        /// <param name="statusMessage">执行状态信息</param>
        /// <returns>影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tCardSplitRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // As in BatchAdd, every UpdateEntity below runs inside this one
                            // transaction.
                            dbHelper.BeginTransaction();
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            foreach (tCardSplitRecordEntity t in entities)
                            {
                                // The change log for each entity is built before its own update,
                                // so it reflects that row's prior values.
                                string updateLog = tCardSplitRecordManager.GetUpdateLog(t);
                                // result sums the row counts. For example, three entities that
                                // each update one row give 3.
                                result += tCardSplitRecordManager.UpdateEntity(t);
                                // The audit text joins each entity's Id with its change log.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + t.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tCardSplitRecordManager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量删除 tCardSplitRecordEntity 实体
        /// <summary>
        /// 批量删除 Entity 实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">主键数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join logs the ids, so a null ids array throws here, before any connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit row listing all ids is written before the transaction starts, so
                    // it remains if the delete rolls back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // The whole id array goes to the manager in one call, instead of a
                            // per-Id loop as in the update methods.
                            result = tCardSplitRecordManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据编号批量删除 Entity 实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
            int result = 0;
            // Declared outside the using blocks, but it is filled and read only inside the
            // business block.
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            // 先按编号取主键，用于记录删除日志
                            ids = tCardSplitRecordManager.GetProperties(tCardSplitRecordEntity.FieldCode, codes,tCardSplitRecordEntity.FieldId);
                            // The Id lookup above runs before BeginTransaction, so only the delete
                            // itself is inside the transaction.
                            dbHelper.BeginTransaction();
                            // Deletes by the Ids resolved from the codes, not by the codes
                            // themselves.
                            result = tCardSplitRecordManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                            // The audit row is written only after the commit, so a rolled-back
                            // delete leaves no audit entry, only the exception log.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the delete if SetDeleted or the commit throws.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
