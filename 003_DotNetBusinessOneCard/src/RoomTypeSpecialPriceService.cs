/*
 * Serves the room-type special price records to remote callers. Each public method takes the
 * caller's BaseUserInfo and writes a trace line through LogUtil. It then opens a user-center
 * connection and, inside it, a separate business connection, and does its read or write through a
 * RoomTypeSpecialPriceManager built on the business helper; only paging calls DbLogic directly.
 * The user-center helper carries every BaseLogManager audit entry and every BaseExceptionManager
 * record, so it is opened before any business work. Property setters and entity updates compute an
 * update log before changing rows and write the audit entry afterwards, and the write methods that
 * take an array run their business writes inside a transaction. Each caught exception is logged
 * and rethrown, and the timer from StartDebug reaches EndDebug only when the method succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Newtonsoft.Json;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 特殊价格设置
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class RoomTypeSpecialPriceService : MarshalByRefObject, IRoomTypeSpecialPriceService, IRoomTypeSpecialPriceServiceAuto
    {
        #region 属性

        /// <summary>
        /// Service label for the audit trail. Every method copies it into a local temp_ServiceName
        /// and passes that to BaseLogManager.Instance.Add, and the LogUtil trace lines also embed
        /// it. The field is not readonly, so a change to it affects every later call on the same
        /// instance.
        /// </summary>
        private string serviceName = "RoomTypeSpecialPrice";

        /// <summary>
        /// Readonly field initializers run when the instance is constructed, so both connection
        /// strings are fixed at that moment. An instance keeps using them even if BaseSystemInfo is
        /// changed afterwards. This one feeds dbHelper in every method, which writes audit entries
        /// and exception records.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Feeds dbHelperBus in every method; all reads and writes of the entity table go through
        /// this connection, never through the user-center one.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #endregion


        #region 获取数据

        /// <summary>
        /// 全部数据
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">数据列名</param>
        /// <param name="values">值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // Only picks the engine type for the user-center helper. The business helper below
            // asks BaseSystemInfo.BusinessDbType separately, so the two databases are allowed to
            // be of different types.
            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            // Starting value for the result; a successful call replaces it with the table the
            // manager returns.
            DataTable returnDataTable = new DataTable(RoomTypeSpecialPriceEntity.TableName);
            // The using statement disposes the helper after the finally below has already called
            // Close, so on every path the helper gets Close followed by Dispose.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // Opened before the business connection so that the audit entry that follows
                    // is written before any business query. A request is therefore recorded even
                    // if the query afterwards fails.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // Nested inside the user-center try. An exception from the business side is
                    // first handled by the inner catch, and because that catch rethrows, it then
                    // reaches the outer catch as well.
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            // Opening can throw, for example on an unreachable server; the inner
                            // catch records that through dbHelper, which is already open at this
                            // point.
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // A new manager is built on each call from the open business helper
                            // and the caller's user. Nothing is cached between calls, so each
                            // request works only on its own connection.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // Sort order is fixed to FieldSortCode in this overload. fieldName and
                            // values pass through unchanged; with fieldName "Code" and values
                            // ["A","B"] the trace line above renders "Code in (A,B)". A null
                            // values array already makes string.Join in that trace line throw
                            // ArgumentNullException, before any connection is opened.
                            returnDataTable = currentManager.GetDataTable(fieldName, values, RoomTypeSpecialPriceEntity.FieldSortCode);
                            // Renamed after the manager returns, so the caller always gets a table
                            // named after the entity table whatever name the manager gave it. A
                            // DataTable without a name cannot be serialized, which matters for a
                            // result that travels back to a remote client.
                            returnDataTable.TableName = RoomTypeSpecialPriceEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged through dbHelper, the user-center connection, not through the
                            // business helper that may be the thing that failed.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure, and before the outer catch sees any
                            // rethrown exception, so the business connection is closed first.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Receives failures from opening the user-center connection and from the audit
                    // entry. It also receives everything the inner catch rethrew, and records
                    // those a second time through the same call.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Reached only when no exception escaped; the table returned is the one renamed above.
            return returnDataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="selectField">返回数据列</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // IsNullOrEmpty treats the default null and "" the same way. For example, sort = null
            // becomes FieldSortCode while sort = "Id DESC" is kept. A string of spaces is neither
            // null nor empty and is passed through as given.
            if (string.IsNullOrEmpty(sort))
            {
                sort = RoomTypeSpecialPriceEntity.FieldSortCode;
            }

            // Same two-connection pattern as the first overload: the user-center type here, the
            // business type read separately below.
            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            DataTable returnDataTable = new DataTable(RoomTypeSpecialPriceEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The audit entry tagged with this overload's label is written immediately
                    // after this open, before the business query runs.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // The manager here receives raw text arguments rather than field/value
                            // pairs.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // selectField and whereSql go to the manager exactly as received,
                            // nulls included; only sort was defaulted. whereSql is a raw condition
                            // text, and the trace line above copies it verbatim into the log.
                            returnDataTable = currentManager.GetDataTable(selectField, whereSql, sort);
                            returnDataTable.TableName = RoomTypeSpecialPriceEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged on the user-center helper, then rethrown to the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also receives exceptions rethrown by the inner catch, so a business-side
                    // failure produces two exception records through dbHelper.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // The returned table always carries the entity table name set just after the query.
            return returnDataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">参数集合</param>
        /// <param name="selectField">返回数据列</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same defaulting as the raw-text overload: a null or empty sort becomes
            // FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = RoomTypeSpecialPriceEntity.FieldSortCode;
            }

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            // Replaced on success by the manager's result.
            DataTable returnDataTable = new DataTable(RoomTypeSpecialPriceEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The trace line above already ran ConvertUtil.ParametersToString on the
                    // parameter list, so that formatting happens before this connection is opened.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // The condition list is handed over whole; this service does not
                            // inspect or change the key/value pairs.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // The manager takes its arguments in a different order from this
                            // method: selectField first, then parameters, then sort. Keep that
                            // order when changing either signature.
                            returnDataTable = currentManager.GetDataTable(selectField, parameters, sort);
                            // Renamed for the same serialization reason as in the other overloads.
                            returnDataTable.TableName = RoomTypeSpecialPriceEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            // Rethrows after recording, so the finally closes dbHelperBus and then
                            // the outer catch logs again.
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // The table is returned only after both connections have been closed and the debug
            // trace ended.
            return returnDataTable;
        }

        #endregion


        #region 取实体
        
        /// <summary>
        /// Returns one page of rows and, through recordCount, the count that DbLogic reports for
        /// the whole query. It is the only method here that calls DbLogic.GetDataTableByPage
        /// directly instead of going through a manager, passing the entity table name and FieldId
        /// as the key column. Unlike the non-paged overloads it does not default sort, so a null or
        /// empty sort is passed through, and group is forwarded unchanged.
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Helper type for the user-center side only; the business helper below reads
            // BusinessDbType itself.
            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            DataTable returnDataTable = new DataTable(RoomTypeSpecialPriceEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The audit entry that follows is tagged with the paging label and is written
                    // before the page query, so failed page requests are still recorded.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // recordCount is assigned only by this call. If the call throws, the
                            // method throws too, so a caller never observes the out value
                            // unassigned. pageIndex and pageSize are forwarded without any range
                            // check here.
                            returnDataTable = DbLogic.GetDataTableByPage(dbHelperBus,
                                                                        out recordCount,
                                                                        RoomTypeSpecialPriceEntity.TableName,
                                                                        RoomTypeSpecialPriceEntity.FieldId,
                                                                        sort,
                                                                        pageIndex,
                                                                        pageSize, selectField, whereSql, group);
                            // Renamed even though DbLogic already received the table name, because
                            // the shape of the returned table is decided by DbLogic, not by this
                            // service.
                            returnDataTable.TableName = RoomTypeSpecialPriceEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Closed before control returns, including when DbLogic threw.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // The out recordCount and the returned table come from the same DbLogic call.
            return returnDataTable;
        }


        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public RoomTypeSpecialPriceEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Stays null until the manager call succeeds. Whatever the manager returns for the id,
            // null included, is passed back unchanged.
            RoomTypeSpecialPriceEntity returnEntity = null;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The audit entry with this method's label is written right after this open,
                    // before the lookup.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // The manager works only with the business helper; the user-center
                            // helper is used solely for logging in this method.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // The id is passed as a string exactly as received; no trimming or
                            // format check happens in this service.
                            returnEntity = currentManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Closing here does not affect returnEntity, which is already a
                            // separate object held in a local.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returned after both connections are closed and the debug trace is ended.
            return returnEntity;
        }

        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public RoomTypeSpecialPriceEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            // Same contract as GetEntity, but the row is looked up by code.
            RoomTypeSpecialPriceEntity returnEntity = null;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // Opened first so that the audit entry below can be written before the code
                    // lookup.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // The code string goes to the manager as given; how a missing code is
                            // reported depends on the manager's return value, which is passed
                            // through untouched.
                            returnEntity = currentManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Runs whether or not the lookup succeeded.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // May be whatever the manager returned for an unknown code; the service adds no check.
            return returnEntity;
        }

        /// <summary>
        /// 根据 编号 获取 id
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>Id值</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Declared without a value. The compiler accepts this because the return statement can
            // only be reached through the branch that assigns it; every failing path throws
            // instead.
            String returnString;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The audit entry follows immediately, before the business lookup.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "按Id取编号", MethodBase.GetCurrentMethod());


                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // The manager is used here only to read one column.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // The condition is FieldCode = code and the column read is FieldId.
                            // For example, code "R01" yields the Id of the row whose Code is R01.
                            // This is the same manager call that GetNameByCode and GetNameById
                            // use, with a different key and target.
                            returnString = currentManager.GetProperty(new KeyValuePair<string, object>(RoomTypeSpecialPriceEntity.FieldCode, code),
                                                                     RoomTypeSpecialPriceEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // The result string has already been stored in returnString when this
                            // runs.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returned exactly as the manager produced it.
            return returnString;
        }

        /// <summary>
        /// 获取名称
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            // Assigned only on the success path, like the other single-value lookups.
            String returnString;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The audit entry is written right after this open and before the lookup.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "按Id取Name", MethodBase.GetCurrentMethod());


                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // New manager on the business helper, as in every other method.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // Uses FieldCode as the condition and reads FieldName. Compared with
                            // GetIdByCode only the target column differs.
                            returnString = currentManager.GetProperty(new KeyValuePair<string, object>(RoomTypeSpecialPriceEntity.FieldCode, code),
                                                                     RoomTypeSpecialPriceEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection before the outer finally closes the
                            // user-center one.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returned as the manager produced it.
            return returnString;
        }

        /// <summary>
        /// 根据 id 获取 name
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="Id">Id</param>
        /// <returns>name值</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            // Only assigned on success; an exception skips the return entirely.
            String returnString;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // Opened before the business side so the audit entry precedes the lookup.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "按Id取Name", MethodBase.GetCurrentMethod());


                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // Built after the business connection opens, because the manager needs
                            // an open helper to query.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // The condition switches to FieldId, using the parameter named Id, and
                            // FieldName is read. This overload is equivalent to GetProperty with
                            // targetField set to FieldName.
                            returnString = currentManager.GetProperty(new KeyValuePair<string, object>(RoomTypeSpecialPriceEntity.FieldId, Id),
                                                                     RoomTypeSpecialPriceEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Always runs, so the business connection is released even when the
                            // lookup throws.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returned unchanged from the manager.
            return returnString;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">查询对象属性</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            // Holds the single column value read below.
            String returnString;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The audit entry that follows records the request before the business lookup.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // The manager only reads here; nothing in this method writes to the
                            // business database.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // targetField is any column name chosen by the caller and is passed
                            // through unchecked. For example, "Name" makes this call behave like
                            // GetNameById.
                            returnString = currentManager.GetProperty(new KeyValuePair<string, object>(RoomTypeSpecialPriceEntity.FieldId, id),
                                                                     targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Closed before the outer catch or finally runs.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returned as the manager produced it.
            return returnString;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">条件键值对</param>
        /// <param name="targetField">查询对象属性</param>
        /// <returns>对象属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            // The trace line above calls parameter.Value.ToString(), so a pair with a null Value
            // throws NullReferenceException there, before this point and before any connection is
            // opened.
            String returnString;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The audit entry with this overload's label follows right after this open.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // Built on the business helper only.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // The whole key/value pair is forwarded, so any column can serve as
                            // the condition, not just Id or Code.
                            returnString = currentManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Runs on both paths, before the outer handlers.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returned as the manager produced it.
            return returnString;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">参数集合</param>
        /// <param name="targetField">查询对象属性</param>
        /// <returns>对象属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            // Assigned only after the manager call succeeds.
            String returnString;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The audit entry follows this open; the condition list was already formatted
                    // into the trace line.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // The list of conditions goes to the manager as one argument. How the
                            // pairs are combined is decided there, not in this service.
                            returnString = currentManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Closes the business side before the user-center side is closed.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returned as the manager produced it.
            return returnString;
        }

        #endregion

        #region SetProperty
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">目标Id</param>
        /// <param name="parameters">属性键值对</param>
        /// <returns>更新数量</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Holds the count reported by the manager; it stays 0 if the manager reports nothing
            // changed.
            int returnInt = 0;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // No audit entry is written here, unlike the read methods. This method records
                    // its audit entry only after the update succeeds, so a failed update leaves
                    // only an exception record.
                    dbHelper.Open(UserCenterDbConnection);
                    // The same local is reused for the business helper's type, so from here on
                    // methodDb no longer names the user-center engine.
                    methodDb = BaseSystemInfo.BusinessDbType;
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(methodDb, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // This manager both computes the update log and performs the write,
                            // over the same business connection.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);
                            //  获得该实体列的日志
                            string updateLog = currentManager.GetUpdateLog(id, parameters);

                            // GetUpdateLog was called just before this, so whatever it reads from
                            // the row is read before the new values are applied. No transaction is
                            // begun in this overload; the audit entry below includes that log text
                            // and the id.
                            returnInt = currentManager.SetProperty(id, parameters);
                            //  用户日志类型
                            BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Closed after the audit entry has been written, because that entry
                            // goes through dbHelper, not this helper.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // The count from the manager's SetProperty call, returned unchanged.
            return returnInt;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameter">条件键值对</param>
        /// <param name="parameters">属性键值对</param>
        /// <returns>更新数量</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Stays 0 unless the manager reports changed rows.
            int returnInt = 0;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // As with the other setters, the audit entry is deferred until after the
                    // change.
                    dbHelper.Open(UserCenterDbConnection);
                    // From here methodDb refers to the business engine type.
                    methodDb = BaseSystemInfo.BusinessDbType;
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(methodDb, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // The manager first resolves the target id and then updates by that
                            // id.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // 获得要设置属性的对象Id
                            string id = currentManager.GetProperty(whereParameter, RoomTypeSpecialPriceEntity.FieldId);
                            //  获得该实体列的日志
                            string updateLog = currentManager.GetUpdateLog(id, parameters);

                            // GetProperty returns one string, so this overload updates by exactly
                            // that one id, even if the condition would match several rows. For
                            // many rows, the list overload below gathers every matching id. The
                            // update log was taken before this write.
                            returnInt = currentManager.SetProperty(id, parameters);
                            //  用户日志类型
                            BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Closed after the audit entry, which was written through dbHelper.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // The count from the single SetProperty call.
            return returnInt;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件键值对</param>
        /// <param name="parameters">属性键值对</param>
        /// <returns>更新数量</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Accumulates the per-id counts from the loop below.
            int returnInt = 0;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // Opened first; each id gets its own audit entry through this helper as the
                    // loop runs.
                    dbHelper.Open(UserCenterDbConnection);
                    // Reused for the business engine type.
                    methodDb = BaseSystemInfo.BusinessDbType;
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(methodDb, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // The same manager serves the id lookup, the update logs and the
                            // writes.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // 获得要设置属性的对象Id数组
                            string[] ids = currentManager.GetProperties(whereParameters, RoomTypeSpecialPriceEntity.FieldId);

                            // One iteration per matching id; an empty array leaves returnInt at 0
                            // and writes no audit entries. No transaction is begun in this
                            // overload, so if a later id fails, the rows updated before it are not
                            // rolled back by this method.
                            foreach (string id in ids)
                            {
                                //  获得该实体列的日志
                                string updateLog = currentManager.GetUpdateLog(id, parameters);

                                // Adds each call's count; for example, three ids each reporting 1
                                // give returnInt 3.
                                returnInt += currentManager.SetProperty(id, parameters);

                                //  用户日志类型
                                BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown to the outer catch, which logs it again.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // The sum over all ids updated before the loop finished.
            return returnInt;
        }

        /// <summary>
        /// 按条件设置单一属性值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">数据列Name</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameter">目标列键值对</param>
        /// <returns>更新数量</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            // Summed across the loop below.
            int returnInt = 0;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The user-center connection has no transaction; audit entries written through
                    // it during the loop are kept even if the business work is rolled back later.
                    dbHelper.Open(UserCenterDbConnection);
                    // Reused for the business engine type.
                    methodDb = BaseSystemInfo.BusinessDbType;
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(methodDb, null))
                    {
                        try
                        {
                            // The business transaction is started right after this open, before
                            // the manager is built.
                            dbHelperBus.Open(this.BusinessDbConnection);
                            //  更新该实体列
                            dbHelperBus.BeginTransaction();

                            // Created on the helper whose transaction is already open, so the id
                            // lookup and every update below run inside it.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // 获得要设置属性的对象Id数组
                            string[] ids = currentManager.GetProperties(name, values, RoomTypeSpecialPriceEntity.FieldId);

                            // Ids come from matching the name column against values. For example,
                            // name "Code" with values ["A","B"] resolves to the ids of those rows,
                            // and each id is then updated in turn.
                            foreach (string id in ids)
                            {
                                // 获得该实体列的日志
                                string updateLog = currentManager.GetUpdateLog(id, parameter);

                                // A single key/value pair is written per id. If the two ids above
                                // each report 1, returnInt ends at 2.
                                returnInt += currentManager.SetProperty(id, parameter);

                                //  用户日志类型
                                BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // Committed only after every id has been updated and audited; a
                            // failure part way through skips this line and goes to the rollback.
                            dbHelperBus.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback comes before the exception record, so the business
                            // transaction is finished before control leaves this block.
                            dbHelperBus.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            // Rethrown so that the finally closes the business helper and the
                            // outer catch logs again.
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // The summed count, returned only after the commit succeeded.
            return returnInt;
        }

        /// <summary>
        /// 按条件设置单一属性值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">数据列Name</param>
        /// <param name="values">属性值</param>
        /// <param name="parameters">属性值</param>
        /// <returns>更新数量</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Summed across the loop.
            int returnInt = 0;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // Audit entries for each id are written through this connection as the loop
                    // runs and are not part of the business transaction.
                    dbHelper.Open(UserCenterDbConnection);
                    // Reused for the business engine type.
                    methodDb = BaseSystemInfo.BusinessDbType;
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(methodDb, null))
                    {
                        try
                        {
                            // The transaction opens immediately after the connection, before the
                            // manager exists.
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // Everything from the id lookup to the last update runs inside this
                            // transaction.
                            dbHelperBus.BeginTransaction();

                            // Built on the helper that owns the open transaction.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);
                            // Set by one of the two branches below.
                            string[] ids = null;
                            // 获得要设置属性的对象Id数组
                            if (name.ToLower() != "id")
                            {
                                // Any name other than "id", in any letter case, is treated as a
                                // column to match, and the ids of the matching rows are looked up.
                                // A null name makes ToLower throw NullReferenceException inside
                                // this try, which leads to the rollback.
                                ids = currentManager.GetProperties(name, values, RoomTypeSpecialPriceEntity.FieldId);
                            }
                            else
                            {
                                // When name is "id" in any case, values are already taken to be
                                // ids and no lookup happens. Each value is turned into text, and
                                // nulls stay null; for example, name "ID" and values [7,"x",null]
                                // give ids ["7","x",null].
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            //  更新该实体列
                            foreach (string id in ids)
                            {
                                //  写实体日志
                                string updateLog = currentManager.GetUpdateLog(id, parameters);

                                // The full list of pairs is applied to each id. Its count is added
                                // to the total, and the update log was taken before the write.
                                returnInt += currentManager.SetProperty(id, parameters);

                                //  用户日志类型
                                BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after all ids have been processed.
                            dbHelperBus.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Ends the business transaction before the exception is recorded and
                            // rethrown.
                            dbHelperBus.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            // Rethrown to the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returned only after a successful commit.
            return returnInt;
        }

        /// <summary>
        /// IN更新
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">条件值</param>
        /// <param name="updateField">更新数据列</param>
        /// <param name="updateValues">值</param>
        /// <returns>更新数量</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // Summed as each id is updated.
            int returnInt = 0;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // This method writes a start entry to the audit trail before any check or
                    // write, and then one entry per id inside the loop.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    // Reused for the business engine type.
                    methodDb = BaseSystemInfo.BusinessDbType;
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(methodDb, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // Created before the transaction begins; it is not used until the
                            // length check has passed.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // ids and updateValues are paired by position, so their lengths must
                            // match. For example, ids ["a","b"] with updateValues ["X"] gives 2 ≠
                            // 1 and throws before any row is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                //  非法参数值 异常
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                // Recorded here and then thrown inside the inner try, so the catch
                                // blocks below receive it as well.
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                                throw ex;
                            }

                            // Begins only after the length check has passed.
                            dbHelperBus.BeginTransaction();

                            // Shared index into updateValues, kept in step with the foreach over
                            // ids.
                            int i = 0;
                            // Pairs ids[i] with updateValues[i]. For example, ids ["a","b"],
                            // updateField "Name" and values ["X","Y"] set Name of a to X and Name
                            // of b to Y.
                            foreach (string id in ids)
                            {
                                //  获得该实体列的日志
                                string updateLog = currentManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                // One column per id; the count is added to the total, and the
                                // update log was taken just before.
                                returnInt += currentManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                //  用户日志类型
                                BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);

                                // Advanced after each id so that the next id reads the next value.
                                i++;
                            }

                            // Committed only after every pair has been written.
                            dbHelperBus.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Ends the business transaction before the failure is recorded and
                            // rethrown.
                            dbHelperBus.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returned only after the commit.
            return returnInt;
        }

        /// <summary>
        /// IN更新
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">条件值</param>
        /// <param name="updateField">更新数据列</param>
        /// <param name="updateValues">值</param>
        /// <returns>更新数量</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // Summed across the codes.
            int returnInt = 0;
            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // Audit entries are written through this connection inside the loop, outside
                    // the business transaction.
                    dbHelper.Open(UserCenterDbConnection);

                    // Reused for the business engine type.
                    methodDb = BaseSystemInfo.BusinessDbType;
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(methodDb, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // Built before the transaction starts, on the same helper.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // Every per-code update below runs inside this transaction.
                            dbHelperBus.BeginTransaction();

                            // Index shared between codes and updateValues.
                            int i = 0;
                            // There is no length check in this method. Extra entries in
                            // updateValues are ignored, and if updateValues is shorter than codes,
                            // updateValues[i] throws IndexOutOfRangeException and the catch rolls
                            // everything back.
                            foreach (string code in codes)
                            {
                                // Updates by the condition FieldCode = code instead of resolving
                                // ids first, and no update log is computed. The audit text below
                                // is built from the code, the field and the new value.
                                returnInt += currentManager.SetProperty(new KeyValuePair<string, object>(RoomTypeSpecialPriceEntity.FieldCode, code),
                                                          new KeyValuePair<string, object>(updateField, updateValues[i]));

                                //  用户日志类型
                                BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);

                                // Keeps updateValues[i] aligned with the current code.
                                i++;
                            }

                            // Committed after the last code.
                            dbHelperBus.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in the loop before the exception is
                            // recorded and rethrown.
                            dbHelperBus.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Sum of the counts reported for each code.
            return returnInt;
        }
        #endregion

        #region GetProperties
        /// <summary>
        /// 获取数组
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">条件数据列Name</param>
        /// <param name="values">条件值数组</param>
        /// <param name="targetField">查询对象数组</param>
        /// <returns>对象数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            // Assigned only on the success path.
            string[] returnStringArray;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The audit entry follows this open, before the business query.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // Read-only use of the manager.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // fieldName and values form the condition and targetField is the
                            // column returned, one string per row the manager yields. For example,
                            // fieldName "Code", values ["A","B"] and targetField FieldId give the
                            // ids of those codes, which is the lookup BatchSetDeleteByCodes
                            // performs internally.
                            returnStringArray = currentManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Closed on both paths.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returned as the manager produced it.
            return returnStringArray;
        }

        /// <summary>
        /// 获取数组
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">条件键值对</param>
        /// <param name="targetField">查询对象属性</param>
        /// <returns>对象数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            // Assigned only when the manager call succeeds.
            string[] returnStringArray;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The audit entry follows immediately.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // The condition list and target column are forwarded unchanged; this
                            // is the read that SetProperty03 uses to find its ids.
                            returnStringArray = currentManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Closed before the outer handlers run.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returned unchanged.
            return returnStringArray;
        }
        #endregion

        #region SetEntity

        /// <summary>
        /// 添加
        /// </summary>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, RoomTypeSpecialPriceEntity entity, out string statusCode, out string statusMessage)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());


            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // Holds the new key returned by AddEntity.
            string returnString = String.Empty;
            // statusCode is given a value up front, but statusMessage is only assigned on success;
            // on failure the method throws, so the out parameters are never read unassigned.
            statusCode = String.Empty;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // No audit entry is written before the insert; it follows only a successful
                    // AddEntity.
                    dbHelper.Open(UserCenterDbConnection);
                    // Reused for the business engine type.
                    methodDb = BaseSystemInfo.BusinessDbType;
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(methodDb, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // No transaction here: a single insert is made through the manager.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            //  添加过程中已经进行重复值异常处理
                            returnString = currentManager.AddEntity(entity);

                            // Set only after AddEntity has returned, so a caller that receives
                            // this code knows the insert went through.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message is produced by the manager from the code just set.
                            statusMessage = currentManager.GetStateMessage(statusCode);

                            //  用户日志类型
                            BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnString + ")");


                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Closed after the audit entry has been written through dbHelper.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // The key of the inserted row.
            return returnString;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <returns>更新的记录数</returns>
        public int Update(BaseUserInfo userInfo, RoomTypeSpecialPriceEntity entity, out string statusCode, out string statusMessage)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());


            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            // The count reported by UpdateEntity.
            int returnInt = 0;
            // Initialised here; statusMessage is assigned only on success, as in Add.
            statusCode = String.Empty;
            // Filled before the update so the audit entry can describe the change.
            string updateLog = String.Empty;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The audit entry is deferred until after the update.
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // One manager produces the log and performs the update.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            //  返回实体更新日志
                            updateLog = currentManager.GetUpdateLog(entity);
                            //  更新过程中已经进行重复值异常处理
                            returnInt = currentManager.UpdateEntity(entity);

                            // Set only after UpdateEntity returns.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Produced from the status code just set.
                            statusMessage = currentManager.GetStateMessage(statusCode);

                            //  用户日志类型
                            BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);


                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Closed after the audit entry, which records the entity's Id and the
                            // update log.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // The count from UpdateEntity.
            return returnInt;
        }

        #endregion

        #region setDelete
        /// <summary>
        /// 按Id删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">Id</param>
        /// <returns>返回影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            // Count reported by the manager.
            int returnInt = 0;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The audit entry for this deletion is written right after this open, before
                    // the business call, so it exists even if the deletion then fails.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // Built on the business helper only.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // Passes the id with a second argument of false, the same value every
                            // id-based SetDeleted call in this class uses.
                            returnInt = currentManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Closed on both paths.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // The count from the manager.
            return returnInt;
        }

        /// <summary>
        /// 按条件删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">条件键值对</param>
        /// <returns>返回影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            // The trace line above calls parameter.Value.ToString(), so a null Value throws before
            // any connection is opened. The audit entry below repeats that text.
            int returnInt = 0;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The audit entry is written before the business call.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // Built on the business helper.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // The single key/value condition is forwarded as is; this overload
                            // passes no second argument.
                            returnInt = currentManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Closed on both paths.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returned unchanged.
            return returnInt;
        }

        /// <summary>
        /// 按参数删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">条件参数键值对</param>
        /// <returns>返回影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            // Count from the manager.
            int returnInt = 0;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The audit entry, including the formatted condition list, precedes the
                    // business call.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // Built on the business helper.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // The condition list is forwarded with false as the second argument,
                            // matching the id-based overloads.
                            returnInt = currentManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Closed before the outer handlers.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returned unchanged.
            return returnInt;
        }

        /// <summary>
        /// 按编号删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>返回影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            // Count from the manager.
            int returnInt = 0;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // Unlike the other SetDeleted overloads, this method writes its audit entry
                    // only after the deletion succeeds.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // Built on the business helper.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // Deletes through the key/value overload with the condition FieldCode
                            // = code, so it behaves as SetDeleted02 with the code column fixed.
                            returnInt = currentManager.SetDeleted(new KeyValuePair<string, object>(RoomTypeSpecialPriceEntity.FieldCode, code));
                            //  用户日志类型
                            BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            // Closed after the audit entry.
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Count from the manager.
            return returnInt;
        }

        #endregion

        #region 批量设置

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体</param>
        /// <returns>返回Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, RoomTypeSpecialPriceEntity[] entities, out string statusCode, out string statusMessage)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            // Overwritten on each iteration, so it ends up holding only the key of the last entity
            // added, or stays empty when entities is empty.
            string returnString = string.Empty;
            // Initialised here; statusMessage is assigned only after the loop.
            statusCode = String.Empty;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // Audit entries are written here per entity, outside the business transaction,
                    // so they remain even if the inserts are rolled back.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // All inserts below share this one transaction.
                            dbHelperBus.BeginTransaction();
                            // Created after the transaction begins, so its inserts run inside it.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);
                            // An empty array still reaches the status lines and the commit with
                            // nothing inserted. A null array throws inside this try and leads to
                            // the rollback.
                            foreach (RoomTypeSpecialPriceEntity entity in entities)
                            {
                                //  添加过程中已经进行重复值异常处理
                                returnString = currentManager.AddEntity(entity);

                                //  用户日志类型
                                BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnString + "）");
                            }
                            // Set once for the whole batch, after every insert has returned.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = currentManager.GetStateMessage(statusCode);
                            // Committed after the status is set; a failure on any entity skips
                            // this line.
                            dbHelperBus.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert in the batch before the exception is recorded
                            // and rethrown.
                            dbHelperBus.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // The key of the last inserted entity only.
            return returnString;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体</param>
        /// <returns>更新的记录数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, RoomTypeSpecialPriceEntity[] entities, out string statusCode, out string statusMessage)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            // Summed over the entities.
            int returnInt = 0;
            // Initialised here; statusMessage is assigned after the loop.
            statusCode = String.Empty;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // Audit entries are written through this connection per entity, outside the
                    // business transaction.
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            
                            // Opened before the manager is created, so every update log read and
                            // every update runs inside this transaction.
                            dbHelperBus.BeginTransaction();

                            // Built on the helper that owns the transaction.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // Each entity is handled the same way as in Update: log first, then
                            // the write. For example, two entities each reporting 1 give returnInt
                            // 2.
                            foreach (RoomTypeSpecialPriceEntity entity in entities)
                            {
                                //  更新过程中已经进行重复值异常处理

                                //  返回实体更新日志
                                string updateLog = currentManager.GetUpdateLog(entity);
                                // Called after the log for the same entity has been computed.
                                returnInt += currentManager.UpdateEntity(entity);

                                //  用户日志类型
                                BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }

                            // Set once, after the last entity has been updated.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = currentManager.GetStateMessage(statusCode);

                            // Committed only after all entities succeeded.
                            dbHelperBus.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the whole batch before the exception is recorded and
                            // rethrown.
                            dbHelperBus.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Sum across all entities.
            return returnInt;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">条件值数组</param>
        /// <returns>返回影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            // Count from the manager.
            int returnInt = 0;

            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // The audit entry listing every requested id is written before the deletion,
                    // and it is not undone if the deletion rolls back.
                    dbHelper.Open(UserCenterDbConnection);

                    //  用户日志类型
                    BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // Created before the transaction begins, on the same helper.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);
                            // Wraps the single SetDeleted call.
                            dbHelperBus.BeginTransaction();

                            // All ids go to the manager in one call, with false as the second
                            // argument like the other id-based deletions.
                            returnInt = currentManager.SetDeleted(ids, false);

                            // Commits the single call's changes.
                            dbHelperBus.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Ends the business transaction before the exception is recorded and
                            // rethrown.
                            dbHelperBus.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Count from the manager.
            return returnInt;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">编号数组</param>
        /// <returns>返回影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // 开始时，写调试跟踪代码
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // 获取的数据：未确定字段 */
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            // Count from the manager.
            int returnInt = 0;
            // Filled from the code lookup below and later used in the audit text.
            string[] ids = null;


            CurrentDbType methodDb = BaseSystemInfo.UserCenterDbType;
            //日志过滤时，直接调用框架中获取的称谓
            string temp_ServiceName = serviceName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(methodDb, null))
            {
                try
                {
                    // This method writes its audit entry only after the commit, so only completed
                    // deletions are recorded.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBus = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelperBus.Open(this.BusinessDbConnection);
                            // Serves both the code-to-id lookup and the deletion.
                            RoomTypeSpecialPriceManager currentManager = new RoomTypeSpecialPriceManager(dbHelperBus, userInfo);

                            // Converts codes to ids through the GetProperties form that takes a
                            // field name and values. For example, codes ["A","B"] give the ids of
                            // the rows with those codes.
                            ids = currentManager.GetProperties(RoomTypeSpecialPriceEntity.FieldCode, codes, RoomTypeSpecialPriceEntity.FieldId);

                            // Opened after the lookup, so only the deletion runs inside the
                            // transaction.
                            dbHelperBus.BeginTransaction();

                            // Deletes by the resolved ids with false as the second argument, the
                            // same form BatchSetDelete uses.
                            returnInt = currentManager.SetDeleted(ids, false);

                            // Committed before the audit entry, so that entry lists ids whose
                            // deletion has been committed.
                            dbHelperBus.CommitTransaction();

                            //  用户日志类型
                            BaseLogManager.Instance.Add(dbHelper, userInfo, temp_ServiceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Ends the business transaction before the exception is recorded and
                            // rethrown.
                            dbHelperBus.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                            throw ex;
                        }
                        finally
                        {
                            dbHelperBus.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);

                    // 把已捕获的异常抛给上一级，WCF窗体
                    throw ex;
                }
                finally
                {
                    // 关闭 连接Helper
                    dbHelper.Close();
                }
            }

            // 结束时，写调试跟踪代码
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Count reported by the manager for the resolved ids.
            return returnInt;
        }
        #endregion

    }
}
