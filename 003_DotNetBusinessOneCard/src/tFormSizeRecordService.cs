/*
 * Exposes the tFormSizeRecord table as a WCF service whose methods read, update, add and
 * soft-delete rows, each call opening two database helpers: one on the user center database for
 * the operation log and exception log, and one on the business database where a
 * tFormSizeRecordManager or DbLogic does the actual work. Every method has the same shape: start a
 * debug timer and write a text log line, open the center helper, open the business helper, run the
 * manager call, then close both helpers in finally blocks and stop the timer. Apart from three
 * fields set at construction, the methods share no state, so each call stands on its own. The
 * batch writes and the two value-set SetProperty overloads wrap their business-database work in a
 * transaction on the business helper, while the other writes do not. Any exception is logged
 * through the center helper and rethrown to the caller.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tFormSizeRecordService
    /// </summary>
    [ServiceBehaviorAttribute(IncludeExceptionDetailInFaults = true)]
    public class tFormSizeRecordService : MarshalByRefObject, ItFormSizeRecordService, ItFormSizeRecordServiceAuto
    {
        #region 构造函数

        /// <summary>
        /// Service name passed into every BaseLogManager entry and into most text log lines, so
        /// rows written by this class can be told apart from those of other services.
        /// </summary>
        private string serviceName = "tFormSizeRecord";
        /// <summary>
        /// Copied from BaseSystemInfo when each service instance is constructed, since field
        /// initializers run per instance; a later change to BaseSystemInfo reaches only instances
        /// created after it. This connection is used only for the operation log and exception
        /// logging.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the database that holds the tFormSizeRecord rows; read once per
        /// instance, like the user center connection above.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Needs no setup: all state comes from the field initializers, and every method acquires
        /// and releases its own database helpers.
        /// </summary>
        public tFormSizeRecordService()
        {
        }

        #endregion

        #region 获取数据表

        #region GetDataTable(userInfo, fieldName, values)

        /// <summary>
        /// 获取数据表 tFormSizeRecord
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">获取数据的数据列名</param>
        /// <param name="values">获取数据的条件列名属性值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            #region 内部变量
            // StartDebug returns a start marker that EndDebug receives at the end; because every
            // catch below rethrows, EndDebug runs only when the call succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Text log through LogUtil, separate from the database operation log written further
            // down. string.Join needs a non-null values array; for values {"a","b"} the condition
            // part reads fieldName in (a,b). Unlike the other methods, this line does not include
            // the service name.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件："
                + fieldName + " in (" + string.Join(",", values) + ")");

            // Placeholder carrying the table name; on success it is replaced by the table the
            // manager returns.
            DataTable result = new DataTable(tFormSizeRecordEntity.TableName);
            #endregion

            // The user center helper is opened first and stays open for the whole call, because
            // both catch blocks and the operation log write through it; DbHelperFactory picks the
            // helper implementation from the configured user center database type.
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Written before the business query runs, so the read is recorded even when
                    // the query later fails.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取数据表01",
                        System.Reflection.MethodBase.GetCurrentMethod());

                    // Nested inside the center helper's using block, so the business helper is
                    // closed and disposed before the center helper.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The manager is bound to this call's open business helper and to the
                            // caller's user info, and is not kept after the method returns.
                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);

                            // Rows whose fieldName column matches any entry of values, ordered by
                            // the entity's sort-code column; unlike the other GetDataTable
                            // overloads, the caller cannot choose the sort here.
                            result = manager.GetDataTable(fieldName, values, tFormSizeRecordEntity.FieldSortCode);
                            // A DataTable sent back through a WCF operation must have a non-empty
                            // TableName to serialize, so the name is set again regardless of what
                            // the manager returned.
                            result.TableName = tFormSizeRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Business-side failures are recorded through the center helper, which
                            // is still open at this point.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                            // The rethrown exception also reaches the outer catch, which passes it
                            // to LogException again before it leaves the method.
                            throw ex;
                        }
                        finally
                        {
                            // Runs on both success and failure; the using block then disposes the
                            // helper.
                            dbHelper.Close();
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Catches failures in opening the center connection or writing the operation
                    // log, as well as every exception rethrown by the inner block.
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closing happens after the inner business helper has already been closed and
                    // disposed.
                    dbHelperCenter.Close();
                }
            }
            // Reached only when nothing was thrown, so timing is recorded for successful calls
            // alone.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region GetDataTable(userInfo, selectField, whereSql, sort)

        /// <summary>
        /// 获取数据表 tFormSizeRecord
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">获取数据的数据列</param>
        /// <param name="whereSql">获取数据的条件 如 Id in('xxx','xxxx');</param>
        /// <param name="sort">排序数据列 如Id desc</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            #region 内部变量

            // Same timing start as the other methods; the marker is only consumed by EndDebug on
            // the success path.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the three raw arguments as received, before the empty sort is replaced, so the
            // log shows an empty sort when the caller gave none.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT："
                + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the sort-code column so the result always has an
            // ordering; for example sort = "" becomes FieldSortCode, while "Id desc" passes
            // through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tFormSizeRecordEntity.FieldSortCode;
            }

            DataTable result = new DataTable(tFormSizeRecordEntity.TableName);

            #endregion

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // As with every read method, the operation log entry is added before the query
                    // runs.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取数据表02",
                        System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // selectField and whereSql are handed to the manager exactly as given;
                            // whereSql is raw SQL condition text such as Id in ('x','y'), and how
                            // a null selectField or whereSql is treated is up to the manager.
                            result = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for WCF serialization, as in the fieldName overload.
                            result.TableName = tFormSizeRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region GetDataTable(userInfo, parameters, selectField, sort)

        /// <summary>
        /// 获取数据表 tFormSizeRecord
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="selectField">获取数据的数据列</param>
        /// <param name="sort">排序数据列 如Id desc</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            #region 内部变量

            // Timing and logging match the whereSql overload; only the condition format differs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition pairs only for this text line;
            // the business query receives the list itself.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT："
                + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same fallback as the whereSql overload: an empty or null sort becomes the sort-code
            // column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tFormSizeRecordEntity.FieldSortCode;
            }

            DataTable result = new DataTable(tFormSizeRecordEntity.TableName);

            #endregion

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取数据表03",
                        System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // The manager takes selectField first, then the condition list, then
                            // sort, which is a different order from this method's own parameter
                            // list; keep that in mind when changing either signature.
                            result = manager.GetDataTable(selectField, parameters, sort);
                            // Renamed for WCF serialization, as in the other overloads.
                            result.TableName = tFormSizeRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 获取分页数据表

        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">获取数据的数据列</param>
        /// <param name="whereSql">获取数据的条件 如 Id in('xxx','xxxx')</param>
        /// <param name="group">按多列分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            #region 内部变量

            // Starts the debug timer; recordCount is not yet assigned at this point.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // Logs the page index but not the page size, so two calls differing only in pageSize
            // produce the same text line.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT："
                + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Placeholder table; replaced by the DbLogic result on success.
            DataTable result = new DataTable(tFormSizeRecordEntity.TableName);

            #endregion

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Logged before the paged query, under its own action text.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取分页数据表01",
                        System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            // Paging goes through DbLogic directly against the table name rather
                            // than through the manager, with the Id column passed as the key
                            // column and group passed on for grouping. sort is passed as given,
                            // with no fallback to the sort-code column as in GetDataTable.
                            // recordCount is assigned only by this call; the compiler accepts that
                            // because every other path out of the method ends in a throw.
                            result = DbLogic.GetDataTableByPage(dbHelper, out recordCount,
                                 tFormSizeRecordEntity.TableName, tFormSizeRecordEntity.FieldId, sort,
                                 pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed so the WCF response serializes with the entity's table name.
                            result.TableName = tFormSizeRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #endregion // 获取数据表

        #region 取实体

        #region GetEntity(userInfo, id)

        /// <summary>
        /// 取实体 tFormSizeRecord
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public tFormSizeRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Timing starts before any connection work, so the measured time includes opening both
            // helpers.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The requested Id appears in the text log even if no row is found.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id："
                + id);
            // Starts null; on success it holds whatever manager.GetEntity returns, and that value
            // is returned unchanged, so a caller must handle a null result if the manager yields
            // none.
            tFormSizeRecordEntity result = null;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Operation log entry for the read, written before the lookup.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取实体01",
                        System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // Lookup by the primary key; no status code is produced, only the
                            // entity.
                            result = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region GetEntityByCode(userInfo, code)

        /// <summary>
        /// 按编号取实体 tFormSizeRecord
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public tFormSizeRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Timing start for the code-based entity lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the code as given by the caller.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code："
                + code);

            // Same null start as GetEntity; the manager's result is passed through as is.
            tFormSizeRecordEntity result = null;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Action text for the code lookup, written before the query.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按编号取实体",
                        System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // Looks the entity up by the code column instead of the primary key;
                            // which row comes back when several share a code is decided by the
                            // manager.
                            result = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region GetIdByCode(userInfo, code)

        /// <summary>
        /// 根据 Code 检取 Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns></returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Timing start for the code-to-Id lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Records which code was asked for; the resulting Id is not logged.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code："
                + code + "，获取 Id");

            // Declared without a value; the compiler accepts this because every path that reaches
            // the return assigns it, and every other path throws.
            string result;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Operation log entry written before the lookup runs.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按Id取编号",
                        System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // Single-condition lookup: code column equals code, reading the Id
                            // column. For code A01 this returns the Id of the row the manager
                            // finds with Code = A01.
                            result = manager.GetProperty(
                                new KeyValuePair<string, object>(tFormSizeRecordEntity.FieldCode, code),
                                tFormSizeRecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region GetNameByCode(userInfo, code)

        /// <summary>
        /// 根据 Code 取得 Name(显示名称)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns></returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Timing start for the code-to-name lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the requested code; the returned name is not logged.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code："
                + code + "，获取 Name");

            // Assigned only on the success path, as in GetIdByCode.
            string result;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Operation log entry written before the lookup.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按Id取Name",
                        System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // Same code condition as GetIdByCode, but reads the name column
                            // instead of the Id column.
                            result = manager.GetProperty(
                                new KeyValuePair<string, object>(tFormSizeRecordEntity.FieldCode, code),
                                tFormSizeRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region GetNameById(userInfo, Id)

        /// <summary>
        /// 根据 Id 取得 Name(显示名称)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns></returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Timing start for the Id-to-name lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The parameter is named Id here, with a capital I, and is logged as given.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id："
                + Id + "，获取 Name");

            // Assigned only when the manager call returns.
            string result;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Operation log entry written before the lookup.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按Id取Name",
                        System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // Condition on the Id column, reading the name column; equivalent to
                            // GetProperty with an Id condition and FieldName as target.
                            result = manager.GetProperty(
                                new KeyValuePair<string, object>(tFormSizeRecordEntity.FieldId, Id),
                                tFormSizeRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region GetProperty

        #region GetProperty(userInfo, id, targetField)

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标列</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Timing start for the single-value read by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // targetField is a column name supplied by the caller and is logged along with the Id.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ："
                + id + " ，获取数据列：" + targetField);

            // Assigned only when the manager returns; other paths throw.
            string result;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Operation log entry written before the read.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取属性01",
                        System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // Wraps id as an Id-column condition, so this behaves like the
                            // KeyValuePair overload called with (FieldId, id); targetField names
                            // the column whose value is returned as a string.
                            result = manager.GetProperty(
                                new KeyValuePair<string, object>(tFormSizeRecordEntity.FieldId, id),
                                 targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region GetProperty(userInfo, parameter, targetField)

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">属性名和属性值</param>
        /// <param name="targetField">目标列</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Timing start for the single-condition read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated for this text line, so the pair must carry a
            // non-null Value; a null Value throws here, before any database work.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString()
                + "，获取数据列：" + targetField);

            // Assigned only on the success path.
            string result;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Operation log entry written before the read.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取属性02",
                        System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // The condition pair is forwarded unchanged; the key is a column name
                            // and the value is the value to match.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region GetProperty(userInfo, parameters, targetField)
        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters,
            string targetField)
        {
            // Timing start for the multi-condition read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Condition list rendered through ConvertUtil only for the text log.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件："
                + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            // Assigned only when the manager returns.
            string result;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Operation log entry written before the read.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取属性03",
                        System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // The whole condition list goes to the manager's multi-condition
                            // GetProperty; how the pairs combine is decided there.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion

        #region 设置属性值

        #region SetProperty
        
        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">属性名和属性值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Timing start for the update by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the Id and the column/value pairs to be written, before anything changes.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")："
                 + ConvertUtil.ParametersToString(parameters));

            // Starts at 0 and is replaced by the manager's affected-row count.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no operation log is written up front; the entry is
                    // added only after the update succeeds, and it carries the change description.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // Called before SetProperty so it sees the row as it stands before the
                            // update; moving it after the update would describe the row after its
                            // change.
                            var dbLog = manager.GetUpdateLog(id, parameters);
                            // A single update by Id with no transaction begun here; the manager's
                            // affected-row count becomes the result.
                            result = manager.SetProperty(id, parameters);
                            // Recorded only after the update returns; if the update throws, the
                            // exception log is the only database record of the attempt.
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性01",
                        System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + dbLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetProperty(userInfo, whereParameter, parameters)

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">属性名和属性值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter,
            List<KeyValuePair<string, object>> parameters)
        {
            // Timing start for the update by one condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both the condition and the new values are rendered through ConvertUtil for the text
            // log.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（"
                + ConvertUtil.ParametersToString(whereParameter) + "），更新：（"
                + ConvertUtil.ParametersToString(parameters) + "）");
            // Starts at 0; replaced by the manager's count for the single resolved Id.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No operation log before the work; the entry comes after the update.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // Resolves one Id for whereParameter first and then updates by that
                            // Id, so even when the condition matches several rows only the row
                            // with the returned Id is written.
                            var id = manager.GetProperty(whereParameter, tFormSizeRecordEntity.FieldId);
                            // Captured before the update, as in the Id overload.
                            var dbLog = manager.GetUpdateLog(id, parameters);
                            // The update goes by the resolved Id, not by the original condition.
                            result = manager.SetProperty(id, parameters);
                            // The log entry names the resolved Id, so the original condition
                            // appears only in the text log.
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性02",
                        System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + dbLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetProperty(userInfo, whereParameters, parameters)

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">属性名和属性值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters,
            List<KeyValuePair<string, object>> parameters)
        {
            // Timing start for the update by a condition list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs both lists before any lookup or update.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（："
                + ConvertUtil.ParametersToString(whereParameters) + "），更新：（"
                + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulator: each per-row count is added in the loop below.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No up-front operation log; one entry is added per updated row.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // Collects the Id of every row matching the conditions, then updates
                            // each row in turn. Three matching Ids that each update one row give a
                            // result of 3; with no match the loop does not run and 0 is returned.
                            var ids = manager.GetProperties(whereParameters, tFormSizeRecordEntity.FieldId);
                            // No transaction surrounds this loop, so if a later row fails, the
                            // rows updated before it stay updated.
                            foreach (var id in ids)
                            {
                                // Change description taken per row, before that row's update.
                                var dbLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                // One operation-log entry per updated row, keyed by its Id.
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性03",
                        System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + dbLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 根据属性值集设置属性值

        /// <summary>
        /// 根据属性值集设置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性集</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Timing start for the update of rows selected by a set of values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join over the object array uses each element's ToString for the log; values
            // must be non-null, and the single update pair is rendered through ConvertUtil.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（"
                + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // Accumulator for the per-row counts.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            // Begun on the business helper before the lookup, so the lookup and
                            // every update in the loop belong to one transaction and commit or
                            // roll back together.
                            dbHelper.BeginTransaction();

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);

                            // Ids of rows whose name column holds any of values; for example name
                            // = Code and values {C1, C2} collects the Ids of rows with Code C1 or
                            // C2.
                            var ids = manager.GetProperties(name, values, tFormSizeRecordEntity.FieldId);
                            foreach (var id in ids)
                            {
                                // Here parameter is used as the column and value to write on each
                                // row, not as a filter; the description is taken before the row
                                // changes.
                                var dbLog = manager.GetUpdateLog(id, parameter);
                                // The affected count of each row is added to the total returned to
                                // the caller.
                                result += manager.SetProperty(id, parameter);
                                // Written through the center helper, which is outside the business
                                // transaction, so a later rollback does not remove entries already
                                // added for earlier rows.
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性04",
                        System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + dbLog);
                            }

                            // Commits only after every row and its log entry went through.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this call before the exception is logged
                            // and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 根据属性值集设置属性值

        /// <summary>
        /// 根据属性值集设置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性集</param>
        /// <param name="parameters">需要更新的属性列表</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Timing start for the multi-column variant of the value-set update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the selecting column and values, and the list of column/value pairs to write.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（"
                + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulator for the per-row counts.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            // One transaction on the business helper covers the lookup and all
                            // updates in the loop.
                            dbHelper.BeginTransaction();

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);

                            // Filled by one of the two branches below, depending on the column
                            // named by name.
                            string[] ids = null;
                            // Case-insensitive test for the name id: any casing such as Id or ID
                            // skips the lookup and treats values as the Ids themselves, while any
                            // other name is resolved to Ids first. Example: name ID with values
                            // {5, null} gives ids {"5", null}; name Code with values {"C1"} gives
                            // the Ids of rows with Code C1.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, tFormSizeRecordEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // Each id gets the whole parameters list applied; a null id from the
                            // direct branch is passed to the manager as is.
                            foreach (var id in ids)
                            {
                                var dbLog = manager.GetUpdateLog(id, parameters);
                                // The count of each row is added to the total.
                                result += manager.SetProperty(id, parameters);
                                // One log entry per row, written outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性05",
                        System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + dbLog);
                            }

                            // Commits only after all rows went through.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update of this call before logging and rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetBatchProperties(userInfo, ids, updateField, updateValues)
        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">源键值数组</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">更新值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Timing start for the positional batch update by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join is applied to both arrays, so ids and updateValues must both be non-null
            // before any database work starts.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties"
                + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列"
                + updateField + "的值 " + string.Join(",", updateValues) + "）");


            // Accumulator for the per-row counts.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // A start marker is logged before any work, so an attempt appears in the
                    // operation log even when the length check below rejects it.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置批量属性-开始",
                        System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);

                            // Pairing is by position, ids[i] receiving updateValues[i], so both
                            // arrays must have the same length; a mismatch throws before the
                            // transaction begins and before any row changes.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                                throw ex;
                            }

                            // The transaction begins only after the length check has passed.
                            dbHelper.BeginTransaction();
                            // i tracks the position in ids so the matching entry of updateValues
                            // can be read. With ids {a, b} and updateValues {1, 2}, row a gets
                            // updateField = 1 and row b gets updateField = 2, and the result is 2
                            // if each update touches one row.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The same single column/value pair is built once for the
                                // description and once for the update; the description is taken
                                // before the row changes.
                                var dbLog= manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Each row's affected count is added to the total.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Per-row log entry written through the center helper, outside the
                                // business transaction.
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置批量属性",
                                    System.Reflection.MethodBase.GetCurrentMethod(),"更新(id:"+id+")："+dbLog);
                                // Advanced once per id, so it stays aligned with the foreach
                                // position.
                                i++;
                            }
                            // All positional updates commit together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the updates of this call before logging and rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region SetBatchPropertiesByCode(userInfo, codes, updateField, updateValues)
        /// <summary>
        /// 根据编号批量对应更新属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">源编号数组</param>
        /// <param name="updateField">更新属性名</param>
        /// <param name="updateValues">更新属性值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Timing start for the positional batch update by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays are joined for the text log, so codes and updateValues must be non-null.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode"
                + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列"
                + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // Accumulator for the counts reported per code.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);

                            // One transaction on the business helper covers every code.
                            dbHelper.BeginTransaction();
                            // Pairing is by position; updateValues must hold at least as many
                            // entries as codes, since updateValues[i] is read for each code, and
                            // an index past its end throws and rolls the transaction back. Extra
                            // values are ignored.
                            int i = 0;
                            foreach (var code in codes)
                            {
                                // Updates by the code condition directly through the manager's
                                // condition-based SetProperty, with no Id lookup and no
                                // GetUpdateLog; the count the manager reports for each code is
                                // added to the total.
                                result += manager.SetProperty(
                                    new KeyValuePair<string, object>(tFormSizeRecordEntity.FieldCode, code),
                                    new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Because no change description was taken, this entry records only
                                // the code, the column and the new value.
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按编号设置批量属性",
                                    System.Reflection.MethodBase.GetCurrentMethod(),"更新：Code(" + code + ")，字段（"+updateField
                                    +"）："+updateValues[i]);
                                // Keeps i aligned with the position in codes.
                                i++;
                            }
                            // All updates by code commit together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update by code of this call before logging and
                            // rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #endregion

        #region GetProperties

        #region GetProperties(userInfo, fieldName, values, targetField)

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">属性名</param>
        /// <param name="values">属性值集</param>
        /// <param name="targetField">目标列</param>
        /// <returns>属性值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Timing start for the multi-value read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // values is joined for the text log, so it must be non-null.
            LogUtil.WriteLog(" User: "
                 + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件："
                 + fieldName + " in ("
                 + string.Join(",", values) + ")，获取列数组：" + targetField);

            // Assigned only when the manager returns.
            string[] result;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Operation log entry written before the read.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取多属性01",
                        System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // One value of targetField per matching row; for example fieldName =
                            // Code, values {C1, C2} and targetField = Id yield the Ids of rows
                            // with those codes.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion // GetProperties

        #region GetProperties(userInfo, whereParameters, targetField)

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">属性名和属性值</param>
        /// <param name="targetField">目标列</param>
        /// <returns>属性值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters,
            string targetField)
        {
            // Timing start for the condition-list read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The condition list is rendered for the text log only.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件："
                + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            // Assigned only when the manager returns.
            string[] result;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Operation log entry written before the read.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取多属性02",
                        System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // Returns the targetField value of each row matching the condition
                            // list; the same manager call drives the per-row loop of the
                            // condition-list SetProperty.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion // GetProperties

        #endregion // GetProperties

        #endregion

        #region 新增 更新

        #region 新增

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>新增记录主键</returns>
        public string Add(BaseUserInfo userInfo, tFormSizeRecordEntity entity,
            out string statusCode, out string statusMessage)
        {
            // Timing start for a single insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only the method name is logged here; the new key goes into the operation log after
            // the insert.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // Empty until AddEntity returns the new key.
            string result = string.Empty;

            // statusCode starts empty; statusMessage is assigned only on the success path, which
            // the compiler allows because every other path ends in a throw.
            statusCode = string.Empty;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No operation log before the insert; the entry below needs the new key.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // A single insert with no transaction begun here; the returned key is
                            // both the method's result and part of the log entry.
                            result = manager.AddEntity(entity);
                            // Set only after the insert returns, and the message is then looked up
                            // from that code through the manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Logged after the insert, so a failed insert leaves only the
                            // exception log.
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "新增实体",
                        System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 更新

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tFormSizeRecordEntity entity,
            out string statusCode, out string statusMessage)
        {
            // Timing start for a single entity update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only the method name is logged; the Id and the change description go into the
            // operation log.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // Replaced by the manager's affected-row count.
            int result = 0;

            // Starts empty and becomes the update status only after the update returns.
            statusCode = string.Empty;
            // Holds the change description captured before the update so it can go into the
            // operation log afterwards.
            string dbLog=string.Empty;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // Taken before UpdateEntity so it reflects the stored row before this
                            // change.
                            dbLog= manager.GetUpdateLog(entity);
                            // A single update with no transaction begun here.
                            result = manager.UpdateEntity(entity);
                            // Status code and message follow the same pattern as Add.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The entry combines the entity's Id with the description captured
                            // before the update.
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "更新",
                        System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + dbLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #endregion // 更新

        #region 置删除标志

        #region SetDeleted(userInfo, id)

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Timing start for the soft delete by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the Id before anything else happens.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（"
                + id + "）");
            // Replaced by the manager's count.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Logged before the deletion runs, unlike SetDeletedByCode which logs
                    // afterwards, so a failed deletion still leaves this entry.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "置删除状态01",
                        System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // Hands the Id to the manager's SetDeleted with false as the second
                            // argument; the count it returns is the result.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region SetDeleted(userInfo, parameter)

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Timing start for the soft delete by one condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated here, so the pair must carry a non-null
            // Value; a null Value throws before any database work.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件："
                + parameter.Key + "=" + parameter.Value.ToString());

            // Replaced by the manager's count.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Logged before the deletion, with the same Value.ToString() requirement.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "置删除状态02",
                        System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // The single pair is wrapped in a one-element array so the manager's
                            // condition-array overload can be used; this call passes no second
                            // argument, unlike the Id and list forms.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region SetDeleted(userInfo, parameters)

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Timing start for the soft delete by a condition list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The condition list is rendered for the text log.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数："
                + ConvertUtil.ParametersToString(parameters));

            // Replaced by the manager's count.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Logged before the deletion, with the rendered condition list.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "置删除状态03",
                        System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // The list goes to the manager with false as the second argument.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetDeletedByCode(userInfo, code)

        /// <summary>
        /// 按编号置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Timing start for the soft delete by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the code before the deletion.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（"
                + code + "）");

            // Replaced by the manager's count.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No up-front operation log here; the entry is written after the deletion.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // Same one-element-array form as the single-condition overload, built
                            // from the code column, so every row the manager matches on this code
                            // is included in the count.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] {
                                new KeyValuePair<string, object>(tFormSizeRecordEntity.FieldCode, code) });
                            // Written only after the manager returns, so a failed deletion leaves
                            // only the exception log.
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按编号置删除状态",
                        System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #endregion // 置删除标志

        #region 批量新增 批量更新

        #region BatchAdd(userInfo, entities, statusCode, statusMessage)

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体集</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>新增记录主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tFormSizeRecordEntity[] entities,
            out string statusCode, out string statusMessage)
        {
            // Timing start for the transactional batch insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only the method name is logged; each new key goes into the operation log.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten by each insert, so the method returns the key of the last entity added;
            // an empty entities array leaves it as string.Empty.
            string result = string.Empty;

            // statusMessage is assigned only after the loop, on the success path.
            statusCode = string.Empty;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Begun before the loop, so all inserts commit together or none do.
                            dbHelper.BeginTransaction();
                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // entities must be non-null; each entity is inserted and its key
                            // logged in turn.
                            foreach (var entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                // Log entries go through the center helper, outside the
                                // transaction, so they stay even if a later insert rolls the batch
                                // back.
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量新增实体",
                        System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }

                            // Set after the loop, so an empty entities array still reports OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Committed after the status is set; a failure here still reaches the
                            // rollback below.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every insert of the batch before logging and rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region BatchUpdate(userInfo, entities, statusCode, statusMessage)

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体集</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tFormSizeRecordEntity[] entities,
            out string statusCode, out string statusMessage)
        {
            // Timing start for the transactional batch update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only the method name is logged; Ids and descriptions go into the operation log.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Accumulator; three entities that each update one row give 3.
            int result = 0;

            // statusMessage is set only on the success path, after the loop.
            statusCode = string.Empty;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            // One transaction covers every entity update.
                            dbHelper.BeginTransaction();
                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);
                            // entities must be non-null; each entity is updated in array order.
                            foreach (var entity in entities)
                            {
                                // Change description taken before that entity's update.
                                var dbLog = manager.GetUpdateLog(entity);
                                // Adds the affected count of each entity to the total.
                                result += manager.UpdateEntity(entity);
                                // Per-entity log entry written outside the transaction.
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量更新实体",
                        System.Reflection.MethodBase.GetCurrentMethod(),  "Id："+entity.Id+"，"+dbLog);
                            }

                            // Set after all updates, even when entities is empty.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // All updates commit together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update of the batch before logging and rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #endregion // 批量新增 批量更新

        #region 批量置删除标志

        #region BatchSetDelete(userInfo, ids)

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id集</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Timing start for the batch soft delete by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ids is joined for the text log, so it must be non-null.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            // Replaced by the manager's count for the whole array.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // One entry listing all Ids, written before the deletion.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量置删除状态",
                        System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);

                            // The transaction wraps a single manager call, so the whole array is
                            // handled as one unit on the business side.
                            dbHelper.BeginTransaction();
                            // The entire ids array goes to the manager in one call with false as
                            // the second argument.
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the batch before logging and rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region BatchSetDeleteByCodes(userInfo, codes)

        /// <summary>
        /// 批量按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Timing start for the batch soft delete by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // codes is joined for the text log, so it must be non-null.
            LogUtil.WriteLog(" User: "
                + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code："
                + string.Join(",", codes));

            // Replaced by the manager's count once the resolved Ids are processed.
            int result = 0;
            // Filled by the code lookup below and used both for the deletion and for the log
            // entry.
            string[] ids = null;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tFormSizeRecordManager manager = new tFormSizeRecordManager(dbHelper, userInfo);

                            // Codes are resolved to Ids before the transaction begins, so the
                            // lookup is not part of it; codes {C1, C2} become the Ids of the rows
                            // whose Code is C1 or C2.
                            ids = manager.GetProperties(tFormSizeRecordEntity.FieldCode
                                , codes, tFormSizeRecordEntity.FieldId);
                            // The transaction covers only the deletion call.
                            dbHelper.BeginTransaction();
                            // Deletes by the resolved Ids through the same manager call as
                            // BatchSetDelete.
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // Lists the resolved Ids, not the codes, and is written only after the
                            // commit.
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量置删除状态",
                        System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the deletion before logging and rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #endregion // 批量置删除标志
    }
}
