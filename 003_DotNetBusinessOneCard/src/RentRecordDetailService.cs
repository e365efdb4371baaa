/*
 * Serves rent record detail rows over WCF or .NET Remoting. Each public method opens two
 * connections: one to the user center database, used only for access and exception logs, and one
 * to the business database, where a RentRecordDetailManager (or DbLogic for paging) reads,
 * updates, adds or marks rows deleted. Every method runs in the same order: StartDebug, a plain
 * text trace line, open the user center connection, open the business connection, do the work,
 * close the business connection, close the user center connection, EndDebug. Batch writes and
 * SetProperty overloads 04 and 05 run in a business-database transaction that is rolled back on
 * any exception. The only state kept between calls is three fields set when the instance is
 * created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;

using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// IncludeExceptionDetailInFaults makes WCF put the full exception details of a failed call
    /// into the fault sent back to the client. Deriving from MarshalByRefObject lets .NET Remoting
    /// hand this object out by reference. Together they let the same class be hosted either way.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class RentRecordDetailService : MarshalByRefObject, IRentRecordDetailService, IRentRecordDetailServiceAuto
    {
        /// <summary>
        /// Service name passed to every BaseLogManager entry and LogUtil trace line written here,
        /// so all log rows from this class carry the same tag.
        /// </summary>
        private string serviceName = "RentRecordDetail";
        /// <summary>
        /// Connection string of the user center database, read from BaseSystemInfo when the
        /// instance is created. Field initializers run once per instance, so a later change to
        /// BaseSystemInfo is not seen by a service object that already exists. Every method opens
        /// this database only for audit entries and exception logs.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string of the business database holding the rent record detail table. It is
        /// read once per instance like the field above, and every method uses it only through the
        /// inner helper.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 获取数据表 +DataTable GetDataTable(....)
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">字段值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that must be handed back to EndDebug at the end of
            // the method. EndDebug sits after the using block, so it is reached only when no
            // exception escapes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace line is written before any database work. string.Join throws
            // ArgumentNullException if values is null, and a null userInfo cannot get past the
            // RealName access. In both cases the exception comes before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：*" + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            DataTable dt = new DataTable(RentRecordDetailEntity.TableName);
            // First connection, to the user center database. Here it only carries the access log
            // and any exception log. The using block disposes the helper after the finally block
            // below has already closed it.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // This connection is opened before the business connection, so an exception
                    // from opening the business database can still be logged through it.
                    dbHelper.Open(UserCenterDbConnection);
                    // For reads, the access log entry is written before the query runs, so it is
                    // kept even when the query later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // Second connection, to the business database. It is nested inside the first,
                    // so it is always closed before the user center connection.
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // Asks the manager for the rows selected by fieldName and values (the
                            // trace line above shows them as an IN list), always ordered by the
                            // entity's sort code column. This overload has no sort parameter to
                            // override that order.
                            dt = manager.GetDataTable(fieldName, values, RentRecordDetailEntity.FieldSortCode);
                            // The table name is set again after the query so the returned table
                            // always carries the entity table name. DataContractSerializer, which
                            // WCF uses, will not serialize a DataTable whose TableName is empty.
                            dt.TableName = RentRecordDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally so the business connection is released on success
                            // and failure alike. An exception caught above is logged, then
                            // rethrown into the outer catch, which logs it a second time on the
                            // same user center connection before it reaches the caller.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            // Reached only on the success path. Every failure leaves the method from one of the
            // catch blocks above, so the debug entry started at the top is not ended for failed
            // calls.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are traced as the caller gave them, before sort is
            // defaulted. String concatenation turns null into empty text, so missing arguments
            // show up as blanks in the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the entity's sort code column. A call that passes
            // only userInfo therefore still gets rows in a defined order.
            if (string.IsNullOrEmpty(sort))
            {
                sort = RentRecordDetailEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(RentRecordDetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // selectField and whereSql are passed to the manager unchanged. With
                            // both null, the manager alone decides the columns and the filter.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same serialization reason as in the first overload.
                            dt.TableName = RentRecordDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">返回的列</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the condition pairs into text for the trace
            // line only. The list itself is passed to the manager untouched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the overload above: a null or empty sort becomes the sort code
            // column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = RentRecordDetailEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(RentRecordDetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // The manager takes its arguments in a different order from this
                            // method's signature: selectField first, then the condition pairs,
                            // then sort. Keep that order when changing either signature.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = RentRecordDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 分页获取数据表 +DataTable GetDataTableByPage(...)
        /// <summary>
        /// 取分页数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">返回的列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // pageIndex is traced, but pageSize and group are not.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(RentRecordDetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly, passing the
                            // entity table name and its Id field name. sort is not defaulted here,
                            // so a null or empty sort reaches DbLogic exactly as given.
                            // recordCount is assigned only by this call. The compiler accepts that
                            // because every path that skips this line ends in a throw.
                            dt = DbLogic.GetDataTableByPage(helper, out recordCount, RentRecordDetailEntity.TableName, RentRecordDetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed so the paged table serializes under the entity table name,
                            // as in GetDataTable.
                            dt.TableName = RentRecordDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region 取实体 +RentRecordDetailEntity GetEntity(...)
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public RentRecordDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null. The method can only return null if the manager itself returns null,
            // because every failure leaves the method by throwing.
            RentRecordDetailEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // Looks the row up by primary key through the manager. The business
                            // connection is closed right after, so the returned entity is a
                            // detached object.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// Code获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public RentRecordDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            RentRecordDetailEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // Same flow as GetEntity, but the manager's GetEntityByCode looks the
                            // row up by its code column instead of the primary key.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 依据编号获取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without an initial value. The return below compiles because every path that
            // does not assign it ends in a throw.
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // Reads the Id column of the row whose code column equals code. The
                            // manager's GetProperty returns a single string, so only one Id comes
                            // back for a given code.
                            result = manager.GetProperty(new KeyValuePair<string, object>(RentRecordDetailEntity.FieldCode, code), RentRecordDetailEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 依据编号获取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // Same lookup as GetIdByCode, but it reads the name column instead of
                            // Id.
                            result = manager.GetProperty(new KeyValuePair<string, object>(RentRecordDetailEntity.FieldCode, code), RentRecordDetailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 依据Id获取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // This one filters on the Id column and reads the name column. The
                            // capitalised parameter Id is an ordinary string key.
                            result = manager.GetProperty(new KeyValuePair<string, object>(RentRecordDetailEntity.FieldId, Id), RentRecordDetailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 取单个属性值
        /// <summary>
        /// 取单个属性值01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">需要的数据列</param>
        /// <returns>属性数据</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // Wraps id into a single condition on the Id column, so the manager's
                            // condition-pair GetProperty serves this overload too. targetField is
                            // passed through as given, so the caller chooses which column comes
                            // back.
                            result = manager.GetProperty(new KeyValuePair<string, object>(RentRecordDetailEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取单个属性值02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">需要的数据列</param>
        /// <returns>属性数据</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the condition value is
            // null, before either connection is opened. KeyValuePair is a struct, so parameter
            // itself is never null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // The caller's condition pair goes to the manager unchanged, so any
                            // column can serve as the filter, not only Id or code.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取单个属性值03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件键值对</param>
        /// <param name="targetField">需要的数据列</param>
        /// <returns>属性数据</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the trace line converts the condition list to text. The access log entry below
            // records the fixed label alone.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // Passes the whole list of condition pairs to the manager in one call
                            // and returns the single value it yields.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 设置属性
        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">条件键值对</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access log is written before the change here. This call's only audit
                    // entry is written after the update succeeds.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // The update log text is produced before SetProperty runs, while the
                            // row is still as the caller found it.
                            string strUpdateLog = manager.GetUpdateLog(id, parameters);
                            // Applies the pairs in parameters to the row with this id and returns
                            // the manager's affected row count. No transaction is opened for this
                            // single update.
                            result = manager.SetProperty(id, parameters);
                            // Reached only when the update did not throw. A failed update leaves
                            // no audit entry here, only the exception log from the catch blocks.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + strUpdateLog);
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件键值对</param>
        /// <param name="parameters">需要更新的属性列键值对</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // The condition is first resolved to one Id, and the update is then
                            // made by that Id. Only the single Id returned by GetProperty is
                            // updated, even if the condition would match more rows.
                            string id = manager.GetProperty(whereParameter, RentRecordDetailEntity.FieldId);
                            // Same order as SetProperty01: build the log text, apply the update,
                            // then write the audit entry.
                            string strUpdateLog = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + strUpdateLog);
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件键值对</param>
        /// <param name="parameters">需要更新的属性列键值对</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // Collects the Id of each row matching the where conditions, then
                            // updates them one at a time. An empty result skips the loop, and the
                            // method returns 0.
                            string[] ids = manager.GetProperties(whereParameters, RentRecordDetailEntity.FieldId);
                            // No transaction is opened here, unlike overloads 04 and 05. Each row
                            // is updated by its own call and its count is added to result: three
                            // matching ids, each changing one row, give 3.
                            foreach (string id in ids)
                            {
                                string strUpdateLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                // One audit entry per id, each written after that id's update has
                                // returned.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strUpdateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">字段值</param>
        /// <param name="parameter">条件键值对</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over an object array calls ToString on each element. A null values array
            // throws ArgumentNullException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The transaction covers the Id lookup and every update after it, so
                            // on the business connection they all commit together or all roll back
                            // together.
                            helper.BeginTransaction();
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // Rows are chosen by the name column against values. Each of them then
                            // gets the same single parameter pair.
                            string[] ids = manager.GetProperties(name, values, RentRecordDetailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Single-pair forms of GetUpdateLog and SetProperty. The log text
                                // is again built before the update it describes.
                                string strUpdateLog = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                // Audit entries go through the user center connection, which is
                                // outside the business transaction. A later rollback does not
                                // remove the entries already written for earlier ids.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strUpdateLog);
                            }
                            // Commit comes only after every id has been updated. An exception
                            // anywhere in the loop reaches the catch and rolls back all of them
                            // instead.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback runs before the exception is logged and rethrown, so this
                            // call's business changes are discarded first.
                            helper.RollbackTransaction();
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">字段值</param>
        /// <param name="parameters">需要更新的属性列键值对</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            helper.BeginTransaction();
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            string[] ids = null;
                            // A condition on the Id column skips the lookup. name is lower-cased
                            // before the comparison, so Id, ID and id all match, and any other
                            // name goes through GetProperties. A null name throws
                            // NullReferenceException here, which rolls the transaction back.
                            if (name.ToLower() == "id")
                            {
                                // Turns each value into its string form and keeps nulls as null.
                                // For example, values {5, "a7", null} become {"5", "a7", null},
                                // and the null id is then handed to GetUpdateLog and SetProperty
                                // as it is.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            else
                            {
                                // Otherwise the Ids come from rows whose name column matches
                                // values, as in SetProperty04.
                                ids = manager.GetProperties(name, values, RentRecordDetailEntity.FieldId);
                            }
                            foreach (string id in ids)
                            {
                                string strUpdateLog = manager.GetUpdateLog(id, parameters);
                                // Counts from all rows are summed. Two ids that each change one
                                // row give a result of 2.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strUpdateLog);
                            }
                            // The lookup and every update commit as one unit on the business
                            // connection.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">更新取得ID数据</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新字段对应键值（一一对应）</param>
        /// <returns>受影响的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The literal text ids is logged as the condition name, followed by the id list and
            // the values. A null ids or updateValues array throws here before anything is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchProperties" + "，" + "批量更新数据： 条件（ " + "ids" + " "+ " in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            //先记录日志
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the other writes, a start entry is logged before any change. Per-row
                    // entries follow after each update.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. A mismatch is raised before BeginTransaction, so no row has
                            // been changed yet. The exception logged here then passes through both
                            // catch blocks below on its way to the caller.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                // 日志记录
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                // 异常处理
                                throw ex;
                            }
                            // The transaction starts only after the length check has passed, and
                            // it covers every update in the loop.
                            helper.BeginTransaction();
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Pairs ids[i] with updateValues[i]. For ids {"a","b"} and
                                // updateValues {"1","2"}, row a gets updateField set to 1 and row
                                // b gets 2. result adds both counts, 2 if each update changes one
                                // row.
                                string strUpdateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strUpdateLog);
                                // i advances in step with the foreach, so it always points at the
                                // value that belongs to the current id.
                                i++;
                            }
                            // Commit comes after the whole list. A failure on any id rolls back
                            // every earlier update in this call, while the audit entries already
                            // written through the user center connection stay.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号集</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值数组集</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Traces every code with its new value. A null codes or updateValues array throws in
            // string.Join before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchPropertiesByCode" + "，" + "批量对应更新数据： 条件（ " + "code" + " " + " in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // The transaction begins after the manager is created, and every code
                            // update below commits or rolls back with it.
                            helper.BeginTransaction();
                            int i = 0;
                            // codes and updateValues are paired by position as in
                            // SetBatchProperties, but nothing compares their lengths first. A
                            // shorter updateValues makes updateValues[i] throw
                            // IndexOutOfRangeException, which the catch rolls back. Extra entries
                            // in updateValues are never read.
                            foreach (string code in codes)
                            {
                                // Updates by the code column directly through the condition-pair
                                // form of SetProperty. There is no Id lookup and no update log
                                // text as in SetBatchProperties.
                                result += manager.SetProperty(new KeyValuePair<string, object>(RentRecordDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit entry records the code, the field and the new value,
                                // not an update log.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 获取属性组
        /// <summary>
        /// 取属性组01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">字段值</param>
        /// <param name="targetField">需要的数据列</param>
        /// <returns>属性数据组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace line shows the condition as an IN list over values. A null values array
            // throws here before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // Returns targetField for the rows selected by fieldName and values,
                            // as an array rather than the single string GetProperty gives.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取属性组02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件键值对</param>
        /// <param name="targetField"></param>
        /// <returns>属性数据组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // Same as the overload above, but the rows are selected by a list of
                            // condition pairs instead of one field with several values.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 数据更新
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, RentRecordDetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Stays empty until the manager returns the new key. statusMessage has no initial
            // value because it is assigned only after a successful add, and every failing path
            // throws.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // AddEntity returns the key of the new row, which is both this
                            // method's result and part of the audit text. No transaction is opened
                            // for a single add.
                            result = manager.AddEntity(entity);
                            // The status code handed back is the string form of StatusCode.OKAdd,
                            // and GetStateMessage turns it into the message text for the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry is written only after the add returned, so failed
                            // adds appear only in the exception log.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns>影响记录数</returns>
        public int Update(BaseUserInfo userInfo, RentRecordDetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Holds the update log text built before the change. It is used only inside the inner
            // try.
            string strLogUpdate = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // The log text is built from the incoming entity before UpdateEntity
                            // writes it, while the stored row has not yet been changed by this
                            // call.
                            strLogUpdate = manager.GetUpdateLog(entity);
                            // result is the affected row count reported by the manager.
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry is written after the update and combines the
                            // entity's Id with the log text built before it.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strLogUpdate);
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // This audit entry is written before the change, so it also records attempts
                    // that fail later.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // Passes the id with false as the manager's second argument and
                            // returns its count. No transaction is opened.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called here and again in the audit text below. A null
            // condition value throws at this line, before either connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // The single condition is wrapped in a one-element array to match the
                            // manager's array form of SetDeleted. No second argument is passed,
                            // unlike overloads 01 and 03.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // The list goes to the manager unchanged, with false as the second
                            // argument as in overload 01. No transaction wraps it.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号置删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响记录数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // Builds the same one-element condition array as SetDeleted02, this
                            // time on the code column.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(RentRecordDetailEntity.FieldCode, code) });
                            // Unlike SetDeleted01 to 03, the audit entry here is written only
                            // after the change has returned.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量增加记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体集</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, RentRecordDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Holds the key from the latest AddEntity call. After the loop it is the key of the
            // last entity, and it stays empty for an empty array.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // All inserts share one business transaction, so a failure on any
                            // entity rolls back the ones already added in this call.
                            helper.BeginTransaction();
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // 增加实体对象
                            foreach (RentRecordDetailEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                // One audit entry per added entity, written through the user
                                // center connection and therefore outside the transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set after the loop. An empty entities array still
                            // reports OKAdd and commits a transaction with no inserts.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The commit comes after GetStateMessage, so an exception while
                            // building the message also rolls back the inserts.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns>影响记录数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, RentRecordDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            helper.BeginTransaction();
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // Reused for each entity, so it holds only the current entity's log
                            // text.
                            string strLogUpdate = string.Empty;
                            // 更新实体对象
                            foreach (RentRecordDetailEntity entity in entities)
                            {
                                // For each entity: build the log text, apply the update, then
                                // write the audit entry. The text is built before that entity's
                                // own update.
                                strLogUpdate = manager.GetUpdateLog(entity);
                                // Counts are summed. Three entities that each change one row give
                                // 3.
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + strLogUpdate);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Same ordering as BatchAdd: the status message is built first and the
                            // commit comes last, so a failure in between rolls back all updates.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id数组</param>
        /// <returns>影响记录数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The whole id list is logged before the transaction begins, so the entry
                    // remains even if the deletion is later rolled back.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // One transaction around a single manager call that takes the whole id
                            // array at once.
                            helper.BeginTransaction();
                            // false is passed as the manager's second argument, as in
                            // SetDeleted01. result is the single count the manager returns for the
                            // array.
                            result = manager.SetDeleted(ids, false);
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响记录数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared at method level but only filled and read inside the inner try.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // 实例化实体对象、工厂
                            RentRecordDetailManager manager = new RentRecordDetailManager(helper, userInfo);
                            // Codes are turned into Ids before the transaction starts, so this
                            // lookup is outside the rollback scope.
                            ids = manager.GetProperties(RentRecordDetailEntity.FieldCode, codes, RentRecordDetailEntity.FieldId);
                            // Only the deletion itself runs inside the transaction.
                            helper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            helper.CommitTransaction();
                            // The audit entry lists the resolved Ids, not the codes, and is
                            // written after the commit. A rollback therefore leaves no entry here,
                            // only the exception log.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            // 日志记录
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // 异常处理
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
                    // 日志记录
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 异常处理
                    throw ex;
                }
                finally
                {
                    // 关闭数据实体
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // result is the manager's count for the resolved Ids. It is returned only after both
            // connections have been closed.
            return result;
        }
        #endregion

    }
}
