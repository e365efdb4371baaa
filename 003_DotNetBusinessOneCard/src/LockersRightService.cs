/*
 * Exposes the locker-rights table as a service, and every public method follows the same pattern.
 * It opens a user-center database helper for operation and exception logs, then a business
 * database helper for the data. It runs the work on the business helper and closes both in finally
 * blocks, the business one first. The single-table reads, writes and deletes pass a key, a
 * condition, a column list or an entity to LockersRightManager, or to DbLogic for paging. The
 * later methods drive several managers (paid orders, payment lines, equipment details, cards,
 * stored-value records, down tasks, return details, refunds) inside one business transaction. Keys
 * returned by one insert are converted and copied onto the next entity to link the rows, and most
 * methods log failures through BaseExceptionManager on the user-center connection before
 * rethrowing.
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
    /// LockersRightService
    /// 储物柜租赁权限表
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class LockersRightService : MarshalByRefObject, ILockersRightService, ILockersRightServiceAuto
    {
        /// <summary>
        /// Service label passed to every BaseLogManager.Add call in this class, so each
        /// operation-log row written here carries the same service name.
        /// </summary>
        private string serviceName = "LockersRight";

        /// <summary>
        /// Connection string for the user-center database, which the methods here use only for
        /// operation logs and exception logs, never for locker data. Field initializers run for
        /// each new instance, so the value is read from BaseSystemInfo when the service object is
        /// created; a later reassignment of BaseSystemInfo.UserCenterDbConnection does not reach an
        /// instance that already exists.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// Connection string for the business database, where the locker-rights, equipment, order,
        /// payment and refund rows are read and written. It is captured per instance in the same
        /// way as the user-center string.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 构造函数
        /// <summary>
        /// Parameterless constructor with an empty body; the connection strings and the service
        /// label come from the field initializers, and no connection is kept between calls, so
        /// every method opens and closes its own pair.
        /// </summary>
        public LockersRightService()
        {
        }
        #endregion
    #region GetDataTable
        /// <summary>
        /// 根据条件获取列表无序
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">条件值</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            #region 记录用户操作

            // First GetDataTable overload, which reads rows whose fieldName column is matched
            // against values. StartDebug returns a marker that EndDebug receives at the bottom to
            // close the timing. If an exception escapes, that EndDebug call is not reached.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The text log is written before any connection opens. string.Join throws
            // ArgumentNullException when values is null, and userInfo.RealName needs a non-null
            // userInfo, so either mistake fails here before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            #endregion

            #region 执行操作

            DataTable returnValue = new DataTable(LockersRightEntity.TableName);

            // The user-center helper is opened first and closed last, because the business block
            // nested inside writes its operation log and its exception logs through dbUser.
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opening this connection before the business one means the operation log
                    // below is recorded even when the business database cannot be opened.
                    dbUser.Open(UserCenterDbConnection);

                    // 写入日志
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "获取数据表01",
                        MethodInfo.GetCurrentMethod());

                    #region 获取数据

                    // The business helper lives inside the user-center block, so an error here can
                    // still be logged on the already open dbUser before both connections are
                    // closed.
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            // The manager is bound to this helper and this user, so any query it
                            // runs goes over the connection opened just above.
                            LockersRightManager manager = new LockersRightManager(db, userInfo);

                            // 取数据表
                            returnValue = manager.GetDataTable(fieldName, values, LockersRightEntity.FieldSortCode);
                            // A DataTable needs a non-empty TableName to be serialized, so the
                            // result is renamed to the entity table name whatever name the
                            // manager's query gave it.
                            returnValue.TableName = LockersRightEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure on the user-center connection. The exception then
                            // travels into the outer catch as well, which logs it a second time
                            // before it leaves the method.
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure alike, closing the business
                            // connection before control returns to the user-center block.
                            db.Close();
                        }
                    }
                    #endregion                    
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Rethrown so the caller receives the error; with
                    // IncludeExceptionDetailInFaults set on the class, a WCF fault carries the
                    // exception details to the client.
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last; the using statement then disposes
                    // the helper.
                    dbUser.Close();
                }
            }
            #endregion

            // Reached only when no exception was thrown, so the returned table is always the
            // renamed result of manager.GetDataTable.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            #region 记录用户操作
            // Second overload: selectField, whereSql and sort are all optional, and null values
            // simply appear as empty text in the log line because string concatenation treats null
            // as empty.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            #endregion

            #region 0、缺省排序
            // A null or empty sort falls back to FieldSortCode, so a call that passes only
            // userInfo still asks the manager for rows ordered by the sort-code column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = LockersRightEntity.FieldSortCode;
            }
            #endregion
            #region 1、执行方法
            DataTable returnValue = new DataTable(LockersRightEntity.TableName);

            // Same nesting as the first overload: the user-center helper on the outside for
            // logging, the business helper inside for the query.
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection must be open before BaseLogManager.Instance.Add
                    // is called with it below.
                    dbUser.Open(UserCenterDbConnection);

                    // 写入日志
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "获取数据表02",
                        MethodInfo.GetCurrentMethod());

                    #region 获取数据

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            // A fresh manager per call; nothing from an earlier call is reused.
                            LockersRightManager manager = new LockersRightManager(db, userInfo);

                            // 取数据表
                            returnValue = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same serialization reason as in the first overload.
                            returnValue.TableName = LockersRightEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged once here and once more by the outer catch before the
                            // exception leaves the method.
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Rethrown after logging; the finally below still closes the user-center
                    // connection.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
            #endregion

            // Reached only on success; the sort sent to the manager may be the defaulted
            // FieldSortCode rather than the caller's value.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据参数条件取得列表集合
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数集合</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            #region 记录用户操作
            // Third overload: conditions arrive as key/value pairs instead of SQL text, and
            // ConvertUtil.ParametersToString renders them for the log line.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            #endregion

            #region 0、缺省排序
            // Same default as the second overload: no sort means FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = LockersRightEntity.FieldSortCode;
            }
            #endregion
            #region 1、执行方法
            DataTable returnValue = new DataTable(LockersRightEntity.TableName);
           
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business helper so the operation log and any exception log
                    // can be written through it.
                    dbUser.Open(UserCenterDbConnection);

                    // 写入日志
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "获取数据表03",
                        MethodInfo.GetCurrentMethod());

                    #region 获取数据

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            // The manager receives the parameter list unchanged; turning the pairs
                            // into a condition is left to it.
                            LockersRightManager manager = new LockersRightManager(db, userInfo);

                            // 取数据表
                            returnValue = manager.GetDataTable(selectField, parameters, sort);
                            // Note the argument order in the call above differs from the second
                            // overload: selectField first, then the parameter list, then sort. The
                            // rename here follows the same rule as the other overloads.
                            returnValue.TableName = LockersRightEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged here, then again by the outer catch.
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Rethrown so the caller receives the failure; both finally blocks run on the
                    // way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
            #endregion

            // Reached only when the query and the rename both succeeded.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region 获取数据表分页
        /// <summary>
        /// 分页取数据库表
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="recordCount"></param>
        /// <param name="sort"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="selectField"></param>
        /// <param name="whereSql"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex,
            int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            #region 记录用户操作

            // Paged read. Unlike the other table getters, sort is required and is not defaulted,
            // so an empty sort is passed to DbLogic as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // pageIndex is logged but pageSize and group are not, so two calls differing only in
            // page size produce the same log text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField
                + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            #endregion

            #region 执行操作

            DataTable returnValue = new DataTable(LockersRightEntity.TableName);

            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    
                    // Opened first so the operation log below is written before the paged query
                    // runs.
                    dbUser.Open(UserCenterDbConnection);

                    // 写入日志
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "取分页数据表01",
                        MethodInfo.GetCurrentMethod());
                    #region 获取数据

                    // The business helper is created from BusinessDbType, so the paging SQL built
                    // by DbLogic targets that database type.
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            // 取分页数据表
                            returnValue = DbLogic.GetDataTableByPage(db, out recordCount,
                                LockersRightEntity.TableName, LockersRightEntity.FieldId,
                                sort, pageIndex, pageSize, selectField, whereSql, group);
                            // DbLogic.GetDataTableByPage, not the manager, runs the query against
                            // the entity table with FieldId as the key column, and it is the only
                            // place recordCount is assigned. Every other path out of the method
                            // throws, which is what satisfies the out-parameter rule.
                            returnValue.TableName = LockersRightEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged here and again in the outer catch before rethrow.
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Rethrown; recordCount has no meaningful value for the caller in this case
                    // because the method did not return normally.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion

            // Reached only after a successful paged query; recordCount was set by DbLogic in the
            // same call.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region GetEntity
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键</param>        
        /// <returns>储物柜租赁权限表</returns>
        public LockersRightEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            #region 执行操作
            // Fetches one locker-rights row by primary key. returnValue is overwritten by
            // manager.GetEntity, so the caller receives exactly what the manager returns for this
            // id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            LockersRightEntity returnValue = null;
            
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Read methods write their operation log before touching the business
                    // database, so the read is recorded even when it fails; the SetProperty
                    // overloads below log only after their update.
                    dbUser.Open(UserCenterDbConnection);

                    // 写入日志
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "取实体01",
                        MethodInfo.GetCurrentMethod());
                    #region 获取数据

                    // No transaction is opened for this read; the business helper is used only for
                    // the single lookup.
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            // The manager is constructed after Open so it works on the live
                            // business connection.
                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // The id string is passed through unchanged; any parsing or validation
                            // is left to the manager.
                            returnValue = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged on the user-center connection and rethrown.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second logging of the same exception on its way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            // Reached only on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 取编号实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public LockersRightEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            #region 执行操作
            // Same flow as GetEntity, but the lookup key is the Code column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            LockersRightEntity returnValue = null;
            
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the operation log is written below.
                    dbUser.Open(UserCenterDbConnection);

                    // 写入日志
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "按编号取实体",
                        MethodInfo.GetCurrentMethod());
                    #region 获取数据

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            // Fresh manager on the business connection for this single call.
                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // Delegates to manager.GetEntityByCode. No transaction is opened for
                            // reads.
                            returnValue = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged and rethrown; the outer catch logs it again.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Rethrown after the second log entry.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            // Reached only when the lookup succeeded.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region GetProperty
        /// <summary>
        /// 根据编号获取Id
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            #region 执行操作
            // Resolves an Id from a Code by reading the FieldId column of the row whose FieldCode
            // equals code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            
            // Declared without a value. The compiler accepts the final return because the only
            // path that reaches it runs the GetProperty assignment, and every other path throws.
            string returnValue;
            
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection carries the operation log written just below.
                    dbUser.Open(UserCenterDbConnection);

                    // 写入日志
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "按Id取编号",
                        MethodInfo.GetCurrentMethod());
                    #region 获取数据

                    // Business connection for the single-column read.
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // The key/value pair is the filter (FieldCode = code) and the second
                            // argument is the column to read, so the Id comes back as a string.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(
                                LockersRightEntity.FieldCode, code),
                                LockersRightEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged here and again in the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Rethrown; returnValue is never read on this path.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            // Reached only when GetProperty completed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            #region 执行操作
            // Same filter as GetIdByCode, but the column read is FieldName.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            
            // Left unassigned until the GetProperty call; definite assignment holds because
            // failure paths throw.
            string returnValue;
           
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the operation log written below.
                    dbUser.Open(UserCenterDbConnection);

                    // 写入日志
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "按Id取Name",
                        MethodInfo.GetCurrentMethod());
                    #region 获取数据

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // Filter FieldCode = code, target FieldName.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(
                                LockersRightEntity.FieldCode, code),
                                LockersRightEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged on the user-center connection and rethrown.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            // Reached only on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 根据Id获取名称
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            #region 执行操作
            // Same column as GetNameByCode, but the row is chosen by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            
            // Definitely assigned only on the success path, as in GetIdByCode.
            string returnValue;
            
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so the operation log can be written.
                    dbUser.Open(UserCenterDbConnection);

                    // 写入日志
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "按Id取Name",
                        MethodInfo.GetCurrentMethod());
                    #region 获取数据

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // Filter FieldId = Id, target FieldName.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(
                                LockersRightEntity.FieldId, Id),
                                LockersRightEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged and rethrown.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Rethrown after the second log entry.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            // Reached only on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标列</param>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            #region 执行操作
            // General form of the single-column reads above: the filter is always the primary key,
            // and targetField names whichever column to read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Starts as string.Empty, but on a normal return it holds the manager's result,
            // because the only way past the try is through the assignment.
            string returnValue = string.Empty;
         
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the operation log below.
                    dbUser.Open(UserCenterDbConnection);

                    // 写入日志
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "获取属性01",
                        MethodInfo.GetCurrentMethod());
                    #region 获取数据

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // targetField is passed through as given; it is not checked against
                            // the entity's field constants here.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(
                                LockersRightEntity.FieldId, id),
                                targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged and rethrown.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry before the exception leaves.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            // Reached only after GetProperty returned.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据参数取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">结果列</param>
        /// <returns>获取的属性</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            #region 执行操作
            // Single condition of any column. parameter.Value.ToString() runs in the log line
            // before any connection opens, so a pair whose Value is null throws
            // NullReferenceException here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // Overwritten by the manager's result on every normal return.
            string returnValue = string.Empty;
         
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the operation log below.
                    dbUser.Open(UserCenterDbConnection);

                    // 写入日志
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "获取属性02",
                        MethodInfo.GetCurrentMethod());
                    #region 获取数据

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // The condition pair and target column go to the manager unchanged; a
                            // condition matching several rows still yields one string.
                            returnValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged here and again outside.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Rethrown after the second log entry.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            // Reached only on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 根据多个参数取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">结果列</param>
        /// <returns>获取的属性</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            #region 执行操作
            // Filter is a list of pairs; the manager receives it unchanged and returns one value
            // of targetField.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            // Starts as null here, where the other GetProperty overloads start from string.Empty;
            // either way it is replaced on a normal return.
            string returnValue = null;
           
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the operation log below.
                    dbUser.Open(UserCenterDbConnection);

                    // 写入日志
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "获取属性03",
                        MethodInfo.GetCurrentMethod());

                    #region 获取数据

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // The list is passed as is, so an empty list means no filter is added
                            // by this method.
                            returnValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged and rethrown.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            // Reached only when the read succeeded.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion


        #region SetProperty
        /// <summary>
        /// 根据条件设置某列值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">条件，主键Id</param>
        /// <param name="parameters">要修改的键值对集合</param>
        /// <returns>受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            #region 执行操作
            // Updates columns of the row with this primary key. Unlike the read methods, the
            // operation log is written only after the update succeeds, and it carries the change
            // description produced by GetUpdateLog.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            
            // Holds the affected-row count returned by manager.SetProperty.
            int returnValue = 0;
            
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened now but first used only after the update, because the operation log
                    // needs strLog and is written once the change has been made.
                    dbUser.Open(UserCenterDbConnection);

                    #region 获取数据

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            // The same manager instance computes the change description and
                            // performs the update.
                            LockersRightManager manager = new LockersRightManager(db, userInfo);

                            // 获取更新日志
                            string strLog = manager.GetUpdateLog(id, parameters);

                            // GetUpdateLog ran just before, so anything it reads from the row
                            // reflects the values before this SetProperty call; swapping the two
                            // calls would describe the row after the change.
                            returnValue = manager.SetProperty(id, parameters);

                            // 写入日志
                            BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "设置属性01",
                                MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + strLog);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged on the user-center connection; no operation-log row was
                            // written for the failed update.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second logging of the same exception.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            // Reached only after the update and its log both succeeded.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }


        /// <summary>
        /// 设置属性，根据条件设置某些列值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameter">单个条件</param>
        /// <param name="parameters">要更新的键值对集合</param>
        /// <returns>受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            #region 执行操作
            // Updates by a single condition of any column: the condition is first turned into one
            // Id, then the same GetUpdateLog and SetProperty sequence as SetProperty01 runs on
            // that Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString is called with one pair for the condition and with a
            // list for the updates.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
       
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the operation log, which is written only after the update.
                    dbUser.Open(UserCenterDbConnection);

                    #region 获取数据

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            // The Id lookup that follows uses GetProperty, which returns a single
                            // string, so when the condition matches several rows only the Id it
                            // yields is updated; SetProperty03 handles every match.
                            LockersRightManager manager = new LockersRightManager(db, userInfo);

                            // 获取符合条件的Id
                            string id = manager.GetProperty(whereParameter, LockersRightEntity.FieldId);

                            // 获取更新日志
                            string strLog = manager.GetUpdateLog(id, parameters);

                            // 修改
                            returnValue = manager.SetProperty(id, parameters);

                            // 写入日志
                            BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "设置属性02",
                                MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + strLog);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged and rethrown; no operation-log row exists for the failed
                            // update.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            // Reached only on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性，根据条件设置某些列值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">多个条件</param>
        /// <param name="parameters">要更新的键值对集合</param>
        /// <returns>受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            #region 执行操作
            // Updates every row matching a list of conditions: the matching Ids are fetched first,
            // then each is updated and logged one at a time, and the affected counts are summed.
            // Example: two matching ids whose updates each affect one row return 2; no matches
            // return 0.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Running total across the loop below, starting from zero so an empty match list
            // returns 0.
            int returnValue = 0;
          
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the per-row operation logs written inside the loop.
                    dbUser.Open(UserCenterDbConnection);

                    #region 获取数据

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            // No BeginTransaction is issued on db in this overload, so each
                            // SetProperty call stands alone and an exception part-way leaves the
                            // earlier ids already updated; SetProperty04 and SetProperty05 wrap
                            // the same loop in a transaction.
                            LockersRightManager manager = new LockersRightManager(db, userInfo);

                            // 获取符合条件的Id
                            string[] ids = manager.GetProperties(whereParameters, LockersRightEntity.FieldId);

                            // 修改
                            foreach (string id in ids)
                            {
                                // 获取更新日志
                                string strLog = manager.GetUpdateLog(id, parameters);

                                // 修改
                                returnValue += manager.SetProperty(id, parameters);

                                // 写入日志
                                BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "设置属性03",
                                    MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Exception logs go through dbUser, so they are recorded even though
                            // the business work failed.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry before the exception leaves.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The sum of affected rows over all ids, not the number of ids.
            return returnValue;
        }

        /// <summary>
        /// 取得键值属性集合
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">条件列</param>
        /// <param name="values">条件值内置</param>
        /// <param name="parameter">要更新的键值对</param>
        /// <returns>属性集合</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            #region 执行操作
            // Single-column counterpart of SetProperty05: name and values are handed to
            // GetProperties to find the Ids, and one key/value pair is written to each of them.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join over an object array calls ToString on each element, so values may mix
            // types and null elements appear as empty text, but a null array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            // Summed across the loop; stays 0 when no Ids are found.
            int returnValue = 0;
            
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the per-row operation logs.
                    dbUser.Open(UserCenterDbConnection);

                    #region 获取数据

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            // The transaction starts before the Ids are looked up, so the lookup
                            // and every update run inside it and are undone together by
                            // RollbackTransaction in the catch.
                            db.BeginTransaction();

                            // Created after BeginTransaction, so its calls run on the transaction
                            // just begun.
                            LockersRightManager manager = new LockersRightManager(db, userInfo);

                            // 获取符合条件的Id
                            string[] ids = manager.GetProperties(name, values, LockersRightEntity.FieldId);

                            // 修改
                            foreach (string id in ids)
                            {
                                // 获取更新日志
                                string strLog = manager.GetUpdateLog(id, parameter);

                                // 修改
                                returnValue += manager.SetProperty(id, parameter);

                                // 写入日志
                                BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "设置属性04",
                                    MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                            }
                            // Committed only after every id has been updated. The operation-log
                            // rows written inside the loop went through dbUser, which is outside
                            // this transaction.
                            db.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the business updates from this call; log rows already written
                            // through dbUser are not part of this transaction.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Rethrown after the rollback and the log entry.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Sum of affected rows, committed as one unit.
            return returnValue;
        }

        /// <summary>
        /// 设置属性，更新某段的多个列
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">段</param>
        /// <param name="values">值集合</param>
        /// <param name="parameters">列更新集合</param>
        /// <returns>受影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            #region 执行操作
            // Multi-column form of SetProperty04, with one shortcut: when name is the id column,
            // the values are used directly as Ids instead of being looked up.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Summed across the loop below.
            int returnValue = 0;
           
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the per-row operation logs.
                    dbUser.Open(UserCenterDbConnection);

                    #region 获取数据

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            // Begun before the Id lookup so the lookup and the updates share the
                            // transaction.
                            db.BeginTransaction();

                            // Created after BeginTransaction, so its calls run inside the
                            // transaction.
                            LockersRightManager manager = new LockersRightManager(db, userInfo);

                            // 获取符合条件的Id
                            string[] ids = null;
                            // ToLower lets "Id" and "ID" take the shortcut as well; any other name
                            // goes through GetProperties. name must be non-null, or ToLower throws
                            // NullReferenceException inside the transaction.
                            if (name.ToLower() != "id")
                            {
                                // Looked-up Ids of the rows whose name column matches values.
                                ids = manager.GetProperties(name, values, LockersRightEntity.FieldId);
                            }
                            else
                            {
                                // Each value becomes its string form and null stays null. Example:
                                // name "ID" with values {5, "7"} gives ids {"5", "7"} without any
                                // query, and those rows are then updated.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }

                            // 修改
                            foreach (string id in ids)
                            {
                                // 获取更新日志
                                string strLog = manager.GetUpdateLog(id, parameters);

                                // 修改
                                returnValue += manager.SetProperty(id, parameters);

                                // 写入日志
                                BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "设置属性05",
                                    MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                            }
                            // Committed only after every Id has been processed.
                            db.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the lookup and all updates of this call before logging.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Rethrown after the rollback.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Sum of affected rows for the committed updates.
            return returnValue;
        }

        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">主键集合</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新单元格的值集合</param>
        /// <returns>受影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            #region 执行操作
            // Pairs each Id with the value at the same position and writes that value into
            // updateField. Example: ids {"4", "9"} and updateValues {"A", "B"} set row 4's
            // updateField to A and row 9's to B, and the summed affected counts are returned.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays go through string.Join here, so a null for either one throws before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
          
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);
                    // A start entry is written before any check, so even a rejected call leaves a
                    // record in the operation log.
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "设置批量属性-开始",
                        MethodInfo.GetCurrentMethod());

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            // The manager exists before the length check but is not used until the
                            // loop.
                            LockersRightManager manager = new LockersRightManager(db, userInfo);

                            // The two arrays must be the same length; a mismatch throws before any
                            // update is made and before the transaction is begun.
                            if (ids.Length != updateValues.Length)
                            {
                                // This exception is logged right here, then again by the inner
                                // catch and by the outer catch as it propagates.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbUser, userInfo, ex);
                                throw ex;
                            }

                            //批量修改
                            db.BeginTransaction();
                            // intPos advances in step with the foreach, so ids[k] is paired with
                            // updateValues[k].
                            int intPos = 0;
                            // Each id gets its own change description, update and operation-log
                            // row.
                            foreach (string id in ids)
                            {
                                // 获取更新日志
                                string strLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[intPos]));

                                // 修改
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[intPos]));

                                // 写入日志
                                BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "设置批量属性",
                                    MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                                // Moves to the value paired with the next id.
                                intPos++;
                            }
                            // Commits all paired updates together.
                            db.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made so far in this call.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Rethrown after the rollback and log entry.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Sum of affected rows over all pairs.
            return returnValue;
        }

        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">编号集合</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新单元格的值集合</param>
        /// <returns>受影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            #region 执行操作
            // Same positional pairing as SetBatchProperties, but rows are chosen by Code, and each
            // update goes through the manager's SetProperty overload that takes a condition pair
            // instead of an Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays are joined for the log, so a null for either throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            
            // Sum of affected rows across the codes.
            int returnValue = 0;
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No start entry is written in this method; each row is logged after its
                    // update.
                    dbUser.Open(UserCenterDbConnection);

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            // Created before BeginTransaction but bound to the same helper, so its
                            // calls after BeginTransaction run inside the transaction.
                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // There is no length check in this method: if updateValues is shorter
                            // than codes, updateValues[intPos] throws IndexOutOfRangeException
                            // inside the transaction and every earlier update of the call is
                            // rolled back; extra values are ignored.
                            db.BeginTransaction();
                            // Index into updateValues that tracks the position in codes.
                            int intPos = 0;
                            foreach (string code in codes)
                            {
                                // 更新
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(LockersRightEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[intPos]));

                                // 写入日志
                                BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "按编号设置批量属性",
                                     MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[intPos]);
                                // Moves to the value paired with the next code.
                                intPos++;
                            }
                            // Commits every per-code update together.
                            db.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the updates made so far in this call.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Rethrown after the rollback.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }


                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Sum of affected rows over all codes.
            return returnValue;
        }

        /// <summary>
        /// 取得属性数据集合
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">条件值内置</param>
        /// <param name="targetField">要查询的列</param>
        /// <returns>属性集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            #region 执行操作
            // Returns one targetField value per matching row rather than a single value. values
            // must be non-null because string.Join in the log line needs it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Replaced by the manager's array on every normal return.
            string[] returnValue = null;
         
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the operation log below.
                    dbUser.Open(UserCenterDbConnection);

                    // 写入日志
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "取多属性01",
                        MethodInfo.GetCurrentMethod());

                    #region 获取数据

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // fieldName, values and targetField go to the manager unchanged.
                            returnValue = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged and rethrown.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Reached only when the lookup succeeded.
            return returnValue;
        }

        /// <summary>
        /// 取得属性数据集合，动态条件
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">要查询的列</param>
        /// <returns>属性集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            #region 执行操作
            // Same result shape as the first GetProperties overload, but the rows are chosen by a
            // list of condition pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Replaced by the manager's array on a normal return.
            string[] returnValue = null;
          
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the operation log below.
                    dbUser.Open(UserCenterDbConnection);

                    // 写入日志
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "取多属性02",
                        MethodInfo.GetCurrentMethod());

                    #region 获取数据

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);


                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // The pair list is passed through unchanged.
                            returnValue = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged and rethrown.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Reached only on success.
            return returnValue;
        }
        #endregion

        #region 新增/修改/删除
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>新增记录的主键</returns>
        public string Add(BaseUserInfo userInfo, LockersRightEntity entity, out string statusCode, out string statusMessage)
        {
            #region 记录用户操作
            // Inserts one locker-rights row and returns the key that AddEntity reports for it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            #endregion

            #region 1、执行操作

            // Holds the new key from AddEntity.
            string returnValue = string.Empty;
            // statusCode gets a value up front, while statusMessage is assigned only inside the
            // try; that compiles because every path that skips the assignment throws.
            statusCode = string.Empty;
          
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened now; the operation log is written only after the insert.
                    dbUser.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            // After AddEntity, statusCode is set to OKAdd and then passed to
                            // GetStateMessage, so the code must be assigned before the message is
                            // looked up.
                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // 新增
                            returnValue = manager.AddEntity(entity);

                            //状态码
                            statusCode = StatusCode.OKAdd.ToString();

                            //状态信息
                            statusMessage = manager.GetStateMessage(statusCode);

                            // 写入日志
                            BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged and rethrown; no operation-log row is written for a failed
                            // insert.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
            #endregion

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The new key from AddEntity.
            return returnValue;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>受影响的行数</returns>
        public int Update(BaseUserInfo userInfo, LockersRightEntity entity, out string statusCode, out string statusMessage)
        {
            #region 记录用户操作
            // Updates one row from a full entity and records a change description in the operation
            // log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            #endregion

            #region 2、执行操作
            int returnValue = 0;
            statusCode = string.Empty;
            // Filled before UpdateEntity, so whatever GetUpdateLog reads from the stored row
            // predates the update.
            string strLog = string.Empty;
         
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened now and used for the operation log after the update.
                    dbUser.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            // The same manager describes the change and applies it.
                            LockersRightManager manager = new LockersRightManager(db, userInfo);

                            // 获取更新日志
                            strLog = manager.GetUpdateLog(entity);

                            // Returns the manager's affected-row count. statusCode and
                            // statusMessage are set afterwards whenever UpdateEntity did not
                            // throw, whatever that count is.
                            returnValue = manager.UpdateEntity(entity);

                            //状态码
                            statusCode = StatusCode.OKUpdate.ToString();

                            //状态信息
                            statusMessage = manager.GetStateMessage(statusCode);

                            // 写入日志
                            BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(),
                                "更新：Id（" + entity.Id.ToString() + "），" + strLog);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged and rethrown.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
            #endregion

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Affected-row count from UpdateEntity.
            return returnValue;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>受影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            #region 记录用户操作
            // Passes one primary key to manager.SetDeleted and returns its count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            #endregion

            #region 执行操作

            // Count returned by manager.SetDeleted.
            int returnValue = 0;
            
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);
                    // This operation log is written before the business call, so it is recorded
                    // even if manager.SetDeleted throws; the other two SetDeleted overloads follow
                    // the same order.
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "置删除状态01",
                        MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // A single call with no transaction around it.
                            returnValue = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged and rethrown.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
            #endregion

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Count from manager.SetDeleted.
            return returnValue;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>受影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            #region 记录用户操作
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // As in GetProperty02, parameter.Value.ToString() throws for a null Value, both in
            // this log line and in the operation log below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            #endregion

            #region 执行操作

            // Count returned by the pair-based SetDeleted.
            int returnValue = 0;
          
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);
                    // Written before the business call, as in the first SetDeleted overload.
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "置删除状态02",
                        MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            LockersRightManager manager = new LockersRightManager(db, userInfo);

                            // The condition pair goes to the manager unchanged.
                            returnValue = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged and rethrown.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
            #endregion

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Count from manager.SetDeleted.
            return returnValue;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件，以AND连接，对应数据库字段名和值</param>
        /// <returns>受影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            #region 记录用户操作
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Condition list form; the pairs are rendered once here for the text log and again
            // below for the operation log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            #endregion

            #region 执行操作

            // Count returned by the list-based SetDeleted.
            int returnValue = 0;
          
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);
                    // Written before the business call, as in the other SetDeleted overloads.
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "置删除状态03",
                        MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // The whole condition list goes to the manager in one call.
                            returnValue = manager.SetDeleted(parameters);

                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged and rethrown.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
            #endregion

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Count from manager.SetDeleted.
            return returnValue;
        }

        /// <summary>
        /// 根据编号进行删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            #region 记录用户操作
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Wraps code in a FieldCode pair and reuses the manager's pair-based SetDeleted;
            // unlike the SetDeleted overloads, its operation log is written only after the call
            // succeeds.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            #endregion

            #region 执行操作

            // Count returned by the pair-based SetDeleted.
            int returnValue = 0;
            
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened now, used for the operation log after the deletion call.
                    dbUser.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            LockersRightManager manager = new LockersRightManager(db, userInfo);

                            // Same manager overload SetDeleted02 uses, with the filter fixed to
                            // FieldCode = code.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>(LockersRightEntity.FieldCode, code));


                            // Records the code rather than an Id, since no Id is looked up here.
                            BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "按编号置删除状态",
                                MethodInfo.GetCurrentMethod(), "编号：" + code);

                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Logged and rethrown; no operation-log row is written.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Count from manager.SetDeleted.
            return returnValue;
        }
        #endregion
    #region 批量新增/批量修改/批量删除
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, LockersRightEntity[] entities, out string statusCode, out string statusMessage)
        {
            #region 记录用户操作
            // Inserts several entities in one business transaction; if any insert throws,
            // RollbackTransaction undoes the ones before it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            #endregion

            #region 执行操作

            // Overwritten on each pass, so the method returns only the key of the last inserted
            // entity; with an empty array it returns string.Empty while still reporting OKAdd.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the per-entity operation logs.
                    dbUser.Open(UserCenterDbConnection);

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            // Begun before the manager is created, so every AddEntity call runs
                            // inside it.
                            db.BeginTransaction();
                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // entities must be non-null; a foreach over a null array throws
                            // NullReferenceException inside the transaction, which is then rolled
                            // back.
                            foreach (LockersRightEntity entity in entities)
                            {
                                // 新增
                                returnValue = manager.AddEntity(entity);

                                // One operation-log row per inserted entity, written through
                                // dbUser and so not part of the business transaction.
                                BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }

                            //状态码 
                            statusCode = StatusCode.OKAdd.ToString();

                            //状态信息
                            statusMessage = manager.GetStateMessage(statusCode);

                            // Commits all inserts together after the status values are set.
                            db.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert made in this call.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Rethrown after the rollback.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }

                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Key of the last inserted entity.
            return returnValue;
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, LockersRightEntity[] entities, out string statusCode, out string statusMessage)
        {
            #region 记录用户操作
            // Updates each entity in one transaction and sums the affected rows. Example: three
            // entities whose updates affect 1, 1 and 0 rows return 2 with OKUpdate, since the
            // count is not checked.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            #endregion

            #region 执行操作

            // Running total of affected rows.
            int returnValue = 0;
            statusCode = string.Empty;
            // Reused for each entity in the loop.
            string strLog = string.Empty;
           
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the per-entity operation logs.
                    dbUser.Open(UserCenterDbConnection);

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            // Begun before any GetUpdateLog or UpdateEntity call, so all of them
                            // run inside it.
                            db.BeginTransaction();
                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // entities must be non-null, as in BatchAdd.
                            foreach (LockersRightEntity entity in entities)
                            {

                                // 获取更新日志
                                strLog = manager.GetUpdateLog(entity);
                                // GetUpdateLog ran just before on the same entity, so each log row
                                // describes the change as it was before being applied.
                                returnValue += manager.UpdateEntity(entity);

                                // Logged per entity through dbUser, outside the business
                                // transaction.
                                BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id："
                                    + entity.Id + "，" + strLog);
                            }

                            //状态码 
                            statusCode = StatusCode.OKUpdate.ToString();

                            //状态信息
                            statusMessage = manager.GetStateMessage(statusCode);

                            // Commits every update together.
                            db.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this call.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Rethrown after the rollback.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }




                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }

            #endregion
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Sum of affected rows over all entities.
            return returnValue;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键</param>
        /// <returns>受影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            #region 记录用户操作
            // Deletes by a whole array of Ids through a single manager call inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join needs a non-null ids array, so null fails here before any connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            #endregion

            #region 执行操作

            // Count returned by the array-based SetDeleted.
            int returnValue = 0;
           
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);
                    // Logged before the transaction opens, with every id in one entry.
                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "批量置删除状态",
                        MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            // Created before BeginTransaction on the same helper, so its
                            // SetDeleted call below runs inside the transaction.
                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // The transaction covers a single SetDeleted call with the whole
                            // array, so the manager's work for all ids is committed or rolled back
                            // together.
                            db.BeginTransaction();
                            returnValue = manager.SetDeleted(ids);
                            db.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes whatever the array-based SetDeleted did.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Rethrown after the rollback.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
            #endregion

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Count from the array-based SetDeleted.
            return returnValue;
        }

        /// <summary>
        /// 根据编号批量删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">编号集合</param>
        /// <returns>受影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            #region 记录用户操作
            // Resolves the codes to Ids first, then deletes by Id inside a transaction, and logs
            // the resolved Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // codes must be non-null for string.Join here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            #endregion

            #region 执行操作

            int returnValue = 0;
            // Filled by the lookup below and used both for the deletion and for the log text.
            string[] ids = null;
            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);

                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // The Code-to-Id lookup runs before BeginTransaction, so it is not
                            // part of the transaction that covers the deletion.
                            ids = manager.GetProperties(LockersRightEntity.FieldCode, codes, LockersRightEntity.FieldId);

                            // Covers only the SetDeleted call.
                            db.BeginTransaction();
                            // Same array-based SetDeleted that BatchSetDelete uses.
                            returnValue = manager.SetDeleted(ids);
                            db.CommitTransaction();
                            // Logged only after the commit, listing the Ids that were found rather
                            // than the codes that were requested.
                            BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "批量置删除状态",
                                MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Undoes the deletion if it had started.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            // Rethrown after the rollback.
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
            #endregion

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Count from the array-based SetDeleted.
            return returnValue;
        }
        #endregion
        #region 公共方法
        /// <summary>
        /// Adds a locker-rights row together with a down-task row and an equipment update in one
        /// transaction. Unlike the methods above, it writes no debug timing, text log, operation
        /// log or exception log, and it returns the down task's key from tPosDownTaskManager.Add
        /// rather than the new rights key.
        /// </summary>
        public string Add(BaseUserInfo userInfo, LockersRightEntity LockersRightEntity, tPosDownTaskEntity tPosDownTaskEntity, tequipdetailEntity tequipdetailEntity, out string statusCode, out string statusMessage)
        {
            // Holds the down-task key, which is what the method returns.
            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened even though this method writes nothing through it.
                    dbUser.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            // All three writes below share this transaction.
                            db.BeginTransaction();
                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                          
                            string RentPlanID;
                            // The new rights key comes back as a string and is converted with
                            // ConvertUtil.ToInt32 before being copied onto the two dependent
                            // entities.
                            RentPlanID= manager.AddEntity(LockersRightEntity);

                            tPosDownTaskManager tPosDownTaskManager = new tPosDownTaskManager(db, userInfo);
                            // The down task points at the new rights row through MainID.
                            tPosDownTaskEntity.MainID = ConvertUtil.ToInt32(RentPlanID);
                            returnValue = tPosDownTaskManager.Add(tPosDownTaskEntity);

                            //更新设备状态
                            tequipdetailManager tequipdetailManager = new tequipdetailManager(db, userInfo);
                            // The equipment row stores the same rights key in RentPlanID before it
                            // is updated.
                            tequipdetailEntity.RentPlanID = ConvertUtil.ToInt32(RentPlanID);
                            tequipdetailManager.Update(tequipdetailEntity);

                            #region 状态信息

                            // statusCode and statusMessage are assigned after the commit; if
                            // CommitTransaction throws, the catch rolls back and rethrows without
                            // setting them.
                            db.CommitTransaction();

                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // Rolls back and rethrows without writing an exception log.
                            db.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                    // Returning from inside the try still runs both finally blocks, closing the
                    // business connection and then the user-center one.
                    return returnValue;
                }
                catch (Exception ex)
                {
                    // Rethrown with no logging in this method.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tequipdetailEntity">设备对象</param>
        /// <param name="LockersRightEntity">储物柜订单对象</param>
        /// <param name="tPosDownTaskEntity">TCP指令对象</param>
        /// <returns>是否成功:1,成功,0失败</returns>
        public int Update(BaseUserInfo userInfo, tequipdetailEntity tequipdetailEntity, LockersRightEntity LockersRightEntity, tPosDownTaskEntity tPosDownTaskEntity, out string statusCode, out string statusMessage)
        {
            // nResult is never changed, so the method returns 1 whenever it returns normally;
            // failures surface as exceptions.
            int nResult = 1;
            statusCode = string.Empty;
            statusMessage = string.Empty;

            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            // All updates below share this transaction.
                            db.BeginTransaction();

                            // Each of the three entities is optional: a null entity is skipped,
                            // and the non-null ones are updated in the order equipment, rights,
                            // down task.
                            if (tequipdetailEntity != null)
                            { tequipdetailManager tequipdetailManager = new tequipdetailManager(db, userInfo); tequipdetailManager.Update(tequipdetailEntity); }
                            if (LockersRightEntity != null)
                            { LockersRightManager LockersRightManager = new LockersRightManager(db, userInfo); LockersRightManager.Update(LockersRightEntity); }
                            // The status message is only looked up when a down-task entity is
                            // given; otherwise statusMessage stays empty.
                            if (tPosDownTaskEntity != null)
                            {
                                tPosDownTaskManager tPosDownTaskManager = new tPosDownTaskManager(db, userInfo); tPosDownTaskManager.Update(tPosDownTaskEntity);
                                statusMessage = tPosDownTaskManager.GetStateMessage(statusCode);
                            }
                            #region 状态信息

                            // Commits whichever updates were made.
                            db.CommitTransaction();

                            // statusCode is set only after a successful commit.
                            statusCode = StatusCode.OKUpdate.ToString();

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // Rolls back and rethrows; this overload writes no exception log.
                            db.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                    // Returns 1 after both finally blocks have closed their connections.
                    return nResult;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tequipdetailEntity">设备对象</param>
        /// <param name="LockersRightEntity">储物柜订单对象</param>
        /// <returns>是否成功:1,成功,0失败</returns>
        public int Update(BaseUserInfo userInfo, tequipdetailEntity tequipdetailEntity, LockersRightEntity LockersRightEntity, out string statusCode, out string statusMessage)
        {
            // Two-entity variant of the previous overload, without the down task: a null entity is
            // skipped and the others are updated inside one transaction, and 1 is returned on
            // every normal exit.
            int nResult = 1;
            statusCode = string.Empty;
            statusMessage = string.Empty;

            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            // Both optional updates share this transaction.
                            db.BeginTransaction();

                            // Equipment first, then the rights row, as in the three-entity
                            // overload.
                            if (tequipdetailEntity !=null){    tequipdetailManager tequipdetailManager = new tequipdetailManager(db, userInfo);  tequipdetailManager.Update(tequipdetailEntity);}
                            if (LockersRightEntity !=null){    LockersRightManager LockersRightManager = new LockersRightManager(db, userInfo);  LockersRightManager.Update(LockersRightEntity);}
                       

                            #region 状态信息

                            // Commits whichever updates were made.
                            db.CommitTransaction();

                            // statusMessage stays empty in this overload; only statusCode is set.
                            statusCode = StatusCode.OKUpdate.ToString();

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // Rolls back and rethrows without logging.
                            db.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                    // nResult is still 1 here.
                    return nResult;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
        }

        /// <summary>
        /// 储物柜租赁功能
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tpaidformainEntity">现金订单</param>
        /// <param name="ticketpaywayEntityLst">现金订单支付列表</param>
        /// <param name="tPayInfoEntity">会员支付</param>
        /// <param name="LockersRightEntity">储物柜订单</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        public string RentNew(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, tPayInfoEntity tPayInfoEntity, LockersRightEntity LockersRightEntity, out string statusCode, out string statusMessage)
        {
            // Records a new locker rental: a cash order, an optional member payment, payment
            // lines, a rights row, the equipment status and a down task, all inserted or updated
            // in one transaction.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            // Both out parameters start empty and are set only after the writes succeed.
            statusMessage = "";

            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            // The equipment row is loaded by the rights entity's Tequip_detail_Id
                            // before BeginTransaction, so this read is not part of the
                            // transaction; the loaded values are overwritten below with the rental
                            // values.
                            tequipdetailManager tequipdetailManager = new tequipdetailManager(db, userInfo);
                            tequipdetailEntity tequipdetailEntity = tequipdetailManager.GetEntity(LockersRightEntity.Tequip_detail_Id.ToString());

                            // Every insert and update from here on shares this transaction.
                            db.BeginTransaction();

                            //租赁物品
                            LockersRightManager LockersRightManager = new LockersRightManager(db, userInfo);
                            tPosDownTaskManager tPosDownTaskManager = new tPosDownTaskManager(db, userInfo);

                            // 售票主表现金订单
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                            // The paid order's key is the order number later copied onto the
                            // member payment, each payment line and the rights row.
                            string orderno = tpaidformainManager.AddEntity(tpaidformainEntity);

                            //支付信息
                            if (tPayInfoEntity!=null)
                            {
                                // Member payment is optional; when present it receives the same
                                // order number before it is added.
                                tPayInfoManager tPayInfoManager = new tPayInfoManager(db, userInfo);
                                tPayInfoEntity.Orderno = ConvertUtil.ToInt32(orderno);
                                tPayInfoManager.Add(tPayInfoEntity);
                            }
                           
                            //售票子表现金订单支付列表
                            ticketpaywayManager ticketpaywayManager = new ticketpaywayManager(db, userInfo);
                            // ticketpaywayEntityLst must be non-null; an empty list simply adds no
                            // payment lines.
                            for (int i = 0; i < ticketpaywayEntityLst.Count; i++)
                            {
                                // Each payment line is linked to the order before it is added.
                                ticketpaywayEntityLst[i].Orderno = ConvertUtil.ToInt32(orderno);
                                ticketpaywayManager.Add(ticketpaywayEntityLst[i]);
                            }

                            //插入租赁订单
                            LockersRightEntity.Orderno = ConvertUtil.ToInt32(orderno);
                            // The rights row is inserted after the order exists, so its Orderno
                            // can carry the order key; its own key is then copied onto the
                            // equipment row and the down task.
                            string lockersRightId = LockersRightManager.AddEntity(LockersRightEntity);

                            //更新设备信息
                            tequipdetailEntity.Status = 1;
                            // Before this the loaded equipment row's Status was set to 1; it now
                            // takes the card number, then the rights key in RentPlanID and an
                            // empty BControlDevno, overwriting what was loaded.
                            tequipdetailEntity.Cardno = LockersRightEntity.Cardno;
                            tequipdetailEntity.RentPlanID = ConvertUtil.ToInt32(lockersRightId);
                            tequipdetailEntity.BControlDevno = "";
                            tequipdetailManager.Update(tequipdetailEntity);
                            
                            //插入租赁下发
                            tPosDownTaskEntity tPosDownTaskEntity = new tPosDownTaskEntity();
                            // The down task targets the equipment's parent (ParentId into Equipid)
                            // and the equipment row itself, with DownType 1, IsDown 0 and Trytimes
                            // 0, and its Enabled field carries the new rights key.
                            tPosDownTaskEntity.Equipid = tequipdetailEntity.ParentId;
                            tPosDownTaskEntity.TequipdetailID = tequipdetailEntity.Id;
                            tPosDownTaskEntity.Cardno = LockersRightEntity.Cardno;
                            tPosDownTaskEntity.DownType = 1;
                            tPosDownTaskEntity.IsDown = 0;
                            tPosDownTaskEntity.Trytimes = 0;
                            tPosDownTaskEntity.Enabled = ConvertUtil.ToInt32(lockersRightId);
                            tPosDownTaskManager.Add(tPosDownTaskEntity);
 

                            // Set before the commit, from the rights manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = LockersRightManager.GetStateMessage(statusCode);

                            // Commits the order, payments, rights row, equipment update and down
                            // task together.
                            db.CommitTransaction();
                            // returnValue is never reassigned, so a successful call returns
                            // string.Empty; the new keys are not passed back.
                            return returnValue;
                        }
                        catch (Exception ex)
                        {
                            // Undoes every write of this rental before logging.
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Second log entry on the way out.
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
        }


        /// <summary>
        /// 更新方法
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">租赁物品实体</param>
        /// <param name="tequipdetailEntity">设备实体</param>
        /// <param name="ticketmoneyList">余额提取实体</param>
        /// <param name="card">写卡实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, LockersRightEntity entity, tequipdetailEntity tequipdetailEntity, ticketmoneyListEntity ticketmoneyList, cardEntity card, out string statusCode, out string statusMessage)
        {
            #region 记录用户操作
            // Applies four updates in a fixed order (stored-value record, card, equipment, rights
            // row) inside one transaction and treats any update affecting fewer than one row as a
            // failure.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            #endregion

            #region 执行操作
            // returnValue is never set; the method returns integers directly, 1 after a full
            // commit and 0 after an early rollback.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;

            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened now; the operation log is written only after the commit.
                    dbUser.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            //开启事务
                            db.BeginTransaction();

                            //余额提取
                            ticketmoneyListManager ticketmoneyListManager = new ticketmoneyListManager(db, userInfo);
                            // An update that affects no rows rolls back and returns 0 without an
                            // exception, so the caller must check the result; the finally still
                            // closes db.
                            if (ticketmoneyListManager.Update(ticketmoneyList) < 1)
                            {
                                db.RollbackTransaction();
                                return 0;
                            }

                            //卡号
                            cardManager cardManager = new cardManager(db, userInfo);
                            // Example: if this card update affects 0 rows, the stored-value update
                            // just made is undone too and the method returns 0.
                            if (cardManager.Update(card) < 1)
                            {
                                db.RollbackTransaction();
                                return 0;
                            }

                            //跟新状态
                            tequipdetailManager tequipdetailManager = new tequipdetailManager(db, userInfo);
                            // Third check; a failure here also discards the card and stored-value
                            // updates.
                            if (tequipdetailManager.Update(tequipdetailEntity) < 1)
                            {
                                db.RollbackTransaction();
                                return 0;
                            }

                            //更新租赁订单
                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // Last check; a zero count here discards all three earlier updates.
                            if (manager.Update(entity) < 1)
                            {
                                db.RollbackTransaction();
                                return 0;
                            }


                            #region 状态信息
                            //状态码
                            statusCode = StatusCode.OKUpdate.ToString();

                            //状态信息
                            statusMessage = manager.GetStateMessage(statusCode);

                            //提交事务
                            db.CommitTransaction();

                            // 写入日志
                            BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "更新实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                            #endregion

                            // Reached only after all four updates affected at least one row and
                            // the commit and the log entry succeeded.
                            return 1;
                        }
                        catch (Exception ex)
                        {
                            // Rolls back on an exception as well as on the zero-row checks above.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
            #endregion
        }

        /// <summary>
        /// 租赁押金
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">储物柜租赁记录</param>
        /// <param name="ticketmoneyList">充值记录</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>租赁订单号</returns>
        public string Add(BaseUserInfo userInfo, LockersRightEntity entity, ticketmoneyListEntity ticketmoneyList, out string statusCode, out string statusMessage)
        {
            #region 记录用户操作
            // Inserts a stored-value record and a rights row linked to it in one transaction, and
            // returns the rights key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            #endregion

            #region 执行操作

            // Holds the rights key from AddEntity.
            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            // The stored-value insert and the rights insert share this
                            // transaction.
                            db.BeginTransaction();

                            //余额提取
                            ticketmoneyListManager ticketmoneyListManager = new ticketmoneyListManager(db, userInfo);
                            // The stored-value key is converted and stored on the rights entity as
                            // TicketmoneyList_Id before AddEntity, so the inserted rights row
                            // carries the link.
                            string ticketmoneyListId = ticketmoneyListManager.Add(ticketmoneyList);

                            // 新增
                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            entity.TicketmoneyList_Id = ConvertUtil.ToInt32(ticketmoneyListId);
                            returnValue = manager.AddEntity(entity);

                            //状态码
                            statusCode = StatusCode.OKAdd.ToString();

                            //状态信息
                            statusMessage = manager.GetStateMessage(statusCode);

                            // The operation log that follows is written only after this commit.
                            db.CommitTransaction();

                            // 写入日志
                            BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            // Undoes both inserts.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
            #endregion
            // Returns the rights key from AddEntity.
            return returnValue;
        }

        /// <summary>
        /// 租赁押金储值消费并返回卡号NEW
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">储物柜租赁记录</param>
        /// <param name="tequipdetailEntity">设备明细</param>
        /// <param name="ticketmoneyList">充值记录</param>
        /// <param name="ticketmoneyList2">储值消费</param>
        /// <param name="card">卡</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>租赁订单号</returns>
        public string Add(BaseUserInfo userInfo, LockersRightEntity entity, tequipdetailEntity tequipdetailEntity, ticketmoneyListEntity ticketmoneyList, ticketmoneyListEntity ticketmoneyList2, cardEntity card, out string statusCode, out string statusMessage)
        {
            #region 记录用户操作
            // Inserts two stored-value records, links their keys to the rights row as
            // TicketmoneyList_Id2 and TicketmoneyList_Id3, then updates the card, the equipment
            // and the rights row, all in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            #endregion

            #region 执行操作

            // Never reassigned, so this overload returns string.Empty on success even though it is
            // named Add.
            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            // All five writes below share this transaction.
                            db.BeginTransaction();

                            //余额提取
                            ticketmoneyListManager ticketmoneyListManager = new ticketmoneyListManager(db, userInfo);

                            //插入押金充值记录
                            string ticketmoneyListId = ticketmoneyListManager.Add(ticketmoneyList);
                            // The first record's key goes to TicketmoneyList_Id2; the same
                            // variable is then reused for the second insert, whose key goes to
                            // TicketmoneyList_Id3.
                            entity.TicketmoneyList_Id2 = ConvertUtil.ToInt32(ticketmoneyListId);

                            //插入押金消费记录
                            ticketmoneyListId = ticketmoneyListManager.Add(ticketmoneyList2);
                            // Both keys are on entity before the rights row is updated below.
                            entity.TicketmoneyList_Id3 = ConvertUtil.ToInt32(ticketmoneyListId);

                            //更新卡号
                            cardManager cardManager = new cardManager(db, userInfo);
                            // These updates ignore their affected-row counts, unlike the
                            // seven-parameter Update overload, which rolls back on zero.
                            cardManager.Update(card);

                            //更新设备
                            tequipdetailManager tequipdetailManager = new tequipdetailManager(db, userInfo);
                            tequipdetailManager.Update(tequipdetailEntity);

                            //更新租赁记录
                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // The rights row is updated, not inserted, once both keys are on
                            // entity.
                            manager.Update(entity);
                           

                            #region 状态信息
                            //状态码
                            statusCode = StatusCode.OKUpdate.ToString();

                            //状态信息
                            statusMessage = manager.GetStateMessage(statusCode);

                            //提交事务
                            db.CommitTransaction();

                            // 写入日志
                            BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "修改实体", MethodInfo.GetCurrentMethod(), "修改，Id（" + entity.Id + ")");
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // Undoes both inserts and all three updates.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
            #endregion
            // Reached only after the commit and the operation log succeeded.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 租赁押金储值消费并返回卡号
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">储物柜租赁记录</param>
        /// <param name="LockersRightBackDetailEntity">退租详情</param>
        /// <param name="tequipdetailEntity">设备明细</param>
        /// <param name="ticketmoneyList">充值记录</param>
        /// <param name="ticketmoneyList2">储值消费</param>
        /// <param name="card">卡</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>租赁订单号</returns>
        public string Add(BaseUserInfo userInfo, LockersRightEntity entity, LockersRightBackDetailEntity LockersRightBackDetailEntity, tequipdetailEntity tequipdetailEntity, ticketmoneyListEntity ticketmoneyList, ticketmoneyListEntity ticketmoneyList2, cardEntity card, out string statusCode, out string statusMessage)
        {
            #region 记录用户操作
            // Same steps as the previous Add, except the two stored-value keys go onto a
            // return-detail entity as TicketmoneyList_Id1 and TicketmoneyList_Id2, and that return
            // detail is inserted after the rights row is updated.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            #endregion

            #region 执行操作

            // Never reassigned, so a successful call returns string.Empty.
            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);

                            // All six writes below share this transaction.
                            db.BeginTransaction();

                            //余额提取
                            ticketmoneyListManager ticketmoneyListManager = new ticketmoneyListManager(db, userInfo);

                            //插入押金充值记录
                            string ticketmoneyListId = ticketmoneyListManager.Add(ticketmoneyList);
                            // First stored-value key onto the return detail.
                            LockersRightBackDetailEntity.TicketmoneyList_Id1 = ConvertUtil.ToInt32(ticketmoneyListId);

                            //插入押金消费记录
                            ticketmoneyListId = ticketmoneyListManager.Add(ticketmoneyList2);
                            // Second stored-value key onto the return detail, from the reused
                            // variable.
                            LockersRightBackDetailEntity.TicketmoneyList_Id2 = ConvertUtil.ToInt32(ticketmoneyListId);

                            //更新卡号
                            cardManager cardManager = new cardManager(db, userInfo);
                            // Affected-row count is not checked.
                            cardManager.Update(card);

                            //更新设备
                            tequipdetailManager tequipdetailManager = new tequipdetailManager(db, userInfo);
                            // Equipment row updated as the caller built it.
                            tequipdetailManager.Update(tequipdetailEntity);

                            //更新租赁记录
                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // Rights row updated as the caller built it.
                            manager.Update(entity);

                            LockersRightBackDetailManager LockersRightBackDetailManager = new LockersRightBackDetailManager(db, userInfo);
                            // The return detail is inserted last, once both stored-value keys are
                            // on it.
                            LockersRightBackDetailManager.Add(LockersRightBackDetailEntity);
                            #region 状态信息
                            //状态码
                            statusCode = StatusCode.OKAdd.ToString();

                            //状态信息
                            statusMessage = manager.GetStateMessage(statusCode);

                            //提交事务
                            db.CommitTransaction();

                            // 写入日志
                            BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "修改实体", MethodInfo.GetCurrentMethod(), "修改，Id（" + entity.Id + ")");
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // Undoes every write of this call.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
            #endregion
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns string.Empty on success; statusCode is OKAdd here, where the previous
            // overload sets OKUpdate.
            return returnValue;
        }

        /// <summary>
        /// 储物柜租赁
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tequipdetailEntity">设备明细</param>
        /// <param name="entity">租赁物品订单</param>
        /// <param name="tpaidformainEntity">现金支付</param>
        /// <param name="ticketpaywayEntityLst">现金支付详情</param>
        /// <param name="tPayInfoEntityLst">支付方式</param>
        /// <param name="tpaidfordetailEntity">产品详情现金订单</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns>String</returns>
        public string Rent(BaseUserInfo userInfo, tequipdetailEntity tequipdetailEntity, LockersRightEntity entity, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, List<tPayInfoEntity> tPayInfoEntityLst, tpaidfordetailEntity tpaidfordetailEntity, out string statusCode, out string statusMessage)
        {
            // Rents a quantity from an equipment row: it checks the remaining capacity, raises
            // RentCount, inserts the cash order and its detail, links the payment rows, and
            // inserts the rights row, all in one transaction; the new rights key is returned, or
            // an empty string when the row is full.
            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            // The capacity check and every write below share this transaction.
                            db.BeginTransaction();

                            //设备明细
                            tequipdetailManager tequipdetailManager = new tequipdetailManager(db, userInfo);
                            // The equipment row is re-read from the database by Id, so the
                            // capacity check uses the stored counts rather than those in the
                            // caller's tequipdetailEntity.
                            tequipdetailEntity tequipdetailEntityTemp = tequipdetailManager.GetEntity(tequipdetailEntity.Id.ToString());
                            // Only an equipment row already at CanRentCount is refused; the
                            // requested entity.Rentcount is not compared with the remaining room
                            // here.
                            if ((tequipdetailEntityTemp.RentCount == tequipdetailEntityTemp.CanRentCount))
                            {
                                statusCode = StatusCode.DeviceOutService.ToString();
                                statusMessage = "剩余数量不足";
                                // The early return rolls back the transaction that was just begun
                                // and leaves statusCode as DeviceOutService.
                                db.RollbackTransaction();
                                db.Close();
                                return "";
                            }

                            //更新设备数量
                            tequipdetailEntityTemp.RentCount = (tequipdetailEntityTemp.RentCount == null ? 0 : tequipdetailEntityTemp.RentCount) + entity.Rentcount;
                            // RentCount was just raised by entity.Rentcount, with a missing count
                            // treated as 0. Status becomes 1 when the new total equals
                            // CanRentCount and 2 otherwise. Example: CanRentCount 10 and RentCount
                            // 8; renting 2 gives 10 and Status 1, renting 1 gives 9 and Status 2.
                            tequipdetailEntityTemp.Status = tequipdetailEntityTemp.RentCount == tequipdetailEntityTemp.CanRentCount ? 1 : 2;
                            tequipdetailManager.Update(tequipdetailEntityTemp);

                            //现金订单
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                            // AddEntity's result is not kept; the order is read back by its Code
                            // in the next step to obtain its Id.
                            tpaidformainManager.AddEntity(tpaidformainEntity);
                            BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "新增售票主表实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");

                            //获取卡号
                            tpaidformainEntity = tpaidformainManager.GetEntityByCode(tpaidformainEntity.Code);
                            if (tpaidformainEntity == null)
                            {
                                db.RollbackTransaction();
                                BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "获取新增的售票主表实体", MethodInfo.GetCurrentMethod(), "获取新增，Id（" + returnValue + ")");
                                db.Close();
                            }

                            //现金订单支付信息
                            for (int i = 0; i < ticketpaywayEntityLst.Count; i++)
                            {
                                // Payment lines are passed to Update, not Add, with the order Id
                                // as Orderno; RentNew adds its lines instead.
                                ticketpaywayEntityLst[i].Orderno = tpaidformainEntity.Id;
                                ticketpaywayManager ticketpaywayManager = new ticketpaywayManager(db, userInfo);
                                ticketpaywayManager.Update(ticketpaywayEntityLst[i]);
                            }

                            for (int i = 0; i < tPayInfoEntityLst.Count; i++)
                            {
                                // Member payments are linked to the same order Id and likewise
                                // passed to Update.
                                tPayInfoEntityLst[i].Orderno = tpaidformainEntity.Id;
                                tPayInfoManager tPayInfoManager = new tPayInfoManager(db, userInfo);
                                tPayInfoManager.Update(tPayInfoEntityLst[i]);
                            }



                            //现金订单详情
                            tpaidfordetailEntity.Parentid = tpaidformainEntity.Id;
                            // The order detail is inserted with Parentid pointing at the order.
                            tpaidfordetailManager tpaidfordetailManager = new tpaidfordetailManager(db, userInfo);
                            tpaidfordetailManager.AddEntity(tpaidfordetailEntity);

                            //储物柜基础数据
                            entity.Orderno = tpaidformainEntity.Id;
                            LockersRightManager manager = new LockersRightManager(db, userInfo);
                            // The rights row is inserted last, carrying the order Id as Orderno;
                            // its new key is the method's return value.
                            returnValue = manager.AddEntity(entity);

                            #region 状态信息
                            //状态码
                            statusCode = StatusCode.OKAdd.ToString();

                            //状态信息
                            statusMessage = manager.GetStateMessage(statusCode);

                            //提交事务
                            db.CommitTransaction();
                            #endregion

                            // 写入日志
                            BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "修改实体", MethodInfo.GetCurrentMethod(), "修改，Id（" + entity.Id + ")");

                            // Returns the rights key after the commit and the operation log.
                            return returnValue;
                        }
                        catch (Exception ex)
                        {
                            // Undoes the equipment update and every insert of this call.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
        }
        /// <summary>
        /// 储物柜退租
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tpaidformainEntity">售票主表</param>
        /// <param name="tpaidfordetailEntity">租赁订单详情</param>
        /// <param name="LockersRight">储物柜基础内容</param>
        /// <param name="LockersRightBackDetailEntity">储物柜退款详情</param>
        /// <param name="tequipdetailEntity">更新储物柜设备明细状态</param>
        /// <param name="ticketpaywayEntityLst">售票支付方式</param>
        /// <param name="tPayInfoEntityLst">产品详情支付</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns></returns>
        public string RentBack(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, tpaidfordetailEntity tpaidfordetailEntity, LockersRightEntity LockersRight, LockersRightBackDetailEntity LockersRightBackDetailEntity, tequipdetailEntity tequipdetailEntity
            , List<ticketpaywayEntity> ticketpaywayEntityLst, List<tPayInfoEntity> tPayInfoEntityLst, out string statusCode, out string statusMessage)
        {
            // Records a partial or full return: it updates the rights counts and status, updates
            // the caller's equipment row, optionally records a cash order with its payments and
            // detail, and inserts a return-detail row whose key is returned.
            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            // Every update and insert below shares this transaction.
                            db.BeginTransaction();


                            //租赁物品的退租
                            if (LockersRight.Backcount == LockersRight.Rentcount)
                            {
                                statusCode = StatusCode.DeviceOutService.ToString();
                                statusMessage = "租赁物品已经全部退租,此次退租失败";
                                return "";
                            }
                            // Status is computed before Backcount grows, because the formula
                            // subtracts both earlier returns and this return from Rentcount.
                            // Example: Rentcount 3, Backcount 1, returning 2 gives 0 and Status 1,
                            // then Backcount 3; returning 1 instead gives 1 and Status 3, then
                            // Backcount 2.
                            LockersRight.Status = (LockersRight.Rentcount - LockersRight.Backcount - LockersRightBackDetailEntity.Backcount) == 0 ? 1 : 3;
                            // A missing Backcount counts as 0 before this return's quantity is
                            // added.
                            LockersRight.Backcount = (LockersRight.Backcount == null ? 0 : LockersRight.Backcount) + LockersRightBackDetailEntity.Backcount;


                            LockersRightManager LockersRightManager = new LockersRightManager(db, userInfo);
                             // Writes the adjusted counts and status back to the rights row.
                             LockersRightManager.UpdateEntity(LockersRight);

                            //更新设备信息
                            tequipdetailManager tequipdetailManager = new tequipdetailManager(db, userInfo);
                            // The equipment row is updated exactly as the caller built it; this
                            // method does not recompute RentCount, unlike RentBackNew.
                            tequipdetailManager.Update(tequipdetailEntity);

                            //现金订单
                            if (tpaidformainEntity !=null)
                            {
                                // This cash-order block runs only for a non-null
                                // tpaidformainEntity; otherwise no order, payments or detail are
                                // written and the return detail keeps its own Orderno.
                                tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                                tpaidformainManager.AddEntity(tpaidformainEntity);

                                //获取卡号
                                tpaidformainEntity = tpaidformainManager.GetEntityByCode(tpaidformainEntity.Code);
                                if (tpaidformainEntity == null)
                                {
                                    db.RollbackTransaction();
                                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "获取新增的售票主表实体", MethodInfo.GetCurrentMethod(), "获取新增，Id（" + returnValue + ")");
                                    db.Close();
                                }

                                //现金订单支付信息
                                for (int i = 0; i < ticketpaywayEntityLst.Count; i++)
                                {
                                    // Payment lines are linked to the re-read order Id and passed
                                    // to Update.
                                    ticketpaywayEntityLst[i].Orderno = tpaidformainEntity.Id;
                                    ticketpaywayManager ticketpaywayManager = new ticketpaywayManager(db, userInfo);
                                    ticketpaywayManager.Update(ticketpaywayEntityLst[i]);
                                }

                                for (int i = 0; i < tPayInfoEntityLst.Count; i++)
                                {
                                    // Member payments are linked the same way.
                                    tPayInfoEntityLst[i].Orderno = tpaidformainEntity.Id;
                                    tPayInfoManager tPayInfoManager = new tPayInfoManager(db, userInfo);
                                    tPayInfoManager.Update(tPayInfoEntityLst[i]);
                                }



                                //现金订单详情
                                tpaidfordetailEntity.Parentid = tpaidformainEntity.Id;
                                // The order detail is inserted under the order through Parentid.
                                tpaidfordetailManager tpaidfordetailManager = new tpaidfordetailManager(db, userInfo);
                                tpaidfordetailManager.AddEntity(tpaidfordetailEntity);

                                // Only the cash-order branch gives the return detail an order Id.
                                LockersRightBackDetailEntity.Orderno = tpaidformainEntity.Id;
                            }

                            //退租详情
                           
                            LockersRightBackDetailManager LockersRightBackManager = new LockersRightBackDetailManager(db, userInfo);
                            // The return detail is inserted in both branches, and its key is the
                            // result.
                            returnValue = LockersRightBackManager.Add(LockersRightBackDetailEntity);

                            #region 状态信息
                          
                            statusMessage = LockersRightBackManager.GetStateMessage(statusCode);
                            statusCode = StatusCode.OKAdd.ToString();

                            //提交事务
                            db.CommitTransaction();
                            #endregion

                            // Returns the return-detail key after the commit.
                            return returnValue;
                        }
                        catch (Exception ex)
                        {
                            // Undoes the rights, equipment and any order writes of this call.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
        }
        /// <summary>
        /// 储物柜租赁退租NEW
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tpaidformainEntity">售票主表</param>
        /// <param name="tpaidfordetailEntity">租赁订单详情</param>
        /// <param name="LockersRight">储物柜基础内容</param>
        /// <param name="LockersRightBackDetailEntity">储物柜退款详情</param>
        /// <param name="ticketpaywayEntityLst">售票支付方式</param>
        /// <param name="tPayInfoEntityLst">产品详情支付</param>
        /// <param name="TicketZLYHRecordEntity">写票记录</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns></returns>
        public string RentBackNew(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, tpaidfordetailEntity tpaidfordetailEntity, LockersRightEntity LockersRight, LockersRightBackDetailEntity LockersRightBackDetailEntity
            , List<ticketpaywayEntity> ticketpaywayEntityLst, List<tPayInfoEntity> tPayInfoEntityLst, TicketZLYHRecordEntity TicketZLYHRecordEntity, out string statusCode, out string statusMessage)
        {
            // Return flow that relies on stored state more than RentBack does: it refuses a rights
            // row whose stored Status is 1, recomputes the equipment's RentCount and Status from
            // the database row, and can add a ticket record linked to the new return detail.
            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            // Every read and write below shares this transaction.
                            db.BeginTransaction();

                            //租赁物品的退租
                            LockersRightManager LockersRightManager = new LockersRightManager(db, userInfo);
                            // The stored rights row is loaded to check its Status, independent of
                            // what the caller sends.
                            LockersRightEntity LockersRightTemp = LockersRightManager.GetEntity(LockersRight.Id.ToString());
                            // Status 1 is the value the formula below stores once every rented
                            // unit is back, so a row already closed by an earlier return is
                            // refused here, with a rollback.
                            if (LockersRightTemp.Status==1)
                            {
                                statusCode = StatusCode.DeviceOutService.ToString();
                                statusMessage = "租赁物品已经全部退租,此次退租失败";
                                db.RollbackTransaction();
                                db.Close();
                                return "";
                            }

                            // After the stored-status check, the counts used are the caller's
                            // LockersRight values rather than LockersRightTemp, and the update
                            // below writes the caller's entity; the arithmetic matches RentBack.
                            LockersRight.Status = (LockersRight.Rentcount - LockersRight.Backcount - LockersRightBackDetailEntity.Backcount) == 0 ? 1 : 3;
                            LockersRight.Backcount = (LockersRight.Backcount == null ? 0 : LockersRight.Backcount) + LockersRightBackDetailEntity.Backcount;

                            LockersRightManager.UpdateEntity(LockersRight);

                            //更新设备信息
                            tequipdetailManager tequipdetailManager = new tequipdetailManager(db, userInfo);
                            // The equipment row is loaded by the rights row's Tequip_detail_Id and
                            // its RentCount lowered by the quantity returned.
                            tequipdetailEntity tequipdetailEntity = tequipdetailManager.GetEntity(LockersRight.Tequip_detail_Id.ToString());
                            tequipdetailEntity.RentCount = tequipdetailEntity.RentCount - LockersRightBackDetailEntity.Backcount;
                            // Status 0 when nothing remains rented, 2 otherwise. Example:
                            // RentCount 3, returning 3 gives 0 and Status 0; returning 1 gives 2
                            // and Status 2. Rent uses 1 for a full row and 2 for a partly rented
                            // one.
                            if (tequipdetailEntity.RentCount == 0)
                            {
                                tequipdetailEntity.Status =0;
                            }
                            else
                            {
                                tequipdetailEntity.Status = 2;
                            }
                            // Writes the recomputed count and status.
                            tequipdetailManager.Update(tequipdetailEntity);

                            //现金订单
                            if (tpaidformainEntity != null)
                            {
                                // Same optional cash-order block as RentBack, entered only for a
                                // non-null tpaidformainEntity.
                                tpaidformainManager tpaidformainManager = new tpaidformainManager(db, userInfo);
                                tpaidformainManager.AddEntity(tpaidformainEntity);

                                //获取卡号
                                tpaidformainEntity = tpaidformainManager.GetEntityByCode(tpaidformainEntity.Code);
                                if (tpaidformainEntity == null)
                                {
                                    db.RollbackTransaction();
                                    BaseLogManager.Instance.Add(dbUser, userInfo, serviceName, "获取新增的售票主表实体", MethodInfo.GetCurrentMethod(), "获取新增，Id（" + returnValue + ")");
                                    db.Close();
                                }

                                //现金订单支付信息
                                for (int i = 0; i < ticketpaywayEntityLst.Count; i++)
                                {
                                    // Payment lines linked to the re-read order Id and passed to
                                    // Update.
                                    ticketpaywayEntityLst[i].Orderno = tpaidformainEntity.Id;
                                    ticketpaywayManager ticketpaywayManager = new ticketpaywayManager(db, userInfo);
                                    ticketpaywayManager.Update(ticketpaywayEntityLst[i]);
                                }

                                for (int i = 0; i < tPayInfoEntityLst.Count; i++)
                                {
                                    // Member payments linked the same way.
                                    tPayInfoEntityLst[i].Orderno = tpaidformainEntity.Id;
                                    tPayInfoManager tPayInfoManager = new tPayInfoManager(db, userInfo);
                                    tPayInfoManager.Update(tPayInfoEntityLst[i]);
                                }



                                //现金订单详情
                                tpaidfordetailEntity.Parentid = tpaidformainEntity.Id;
                                // Order detail inserted under the order.
                                tpaidfordetailManager tpaidfordetailManager = new tpaidfordetailManager(db, userInfo);
                                tpaidfordetailManager.AddEntity(tpaidfordetailEntity);

                                // Return detail tied to the order only in this branch.
                                LockersRightBackDetailEntity.Orderno = tpaidformainEntity.Id;
                            }
                            LockersRightBackDetailManager LockersRightBackDetailManager = new LockersRightBackDetailManager(db, userInfo);
                            // Inserted in both branches; its key is returned and also links the
                            // optional ticket record.
                            returnValue = LockersRightBackDetailManager.Add(LockersRightBackDetailEntity);

                            statusMessage = LockersRightBackDetailManager.GetStateMessage(statusCode);

                            // The ticket record is optional; when given, it points at the new
                            // return detail through the converted key.
                            if (TicketZLYHRecordEntity !=null)
                            {
                                TicketZLYHRecordEntity.LockersRightBackDetailID = ConvertUtil.ToInt32(returnValue);
                                TicketZLYHRecordManager TicketZLYHRecordManager = new TicketZLYHRecordManager(db, userInfo);
                                TicketZLYHRecordManager.Add(TicketZLYHRecordEntity);
                            }

                            #region 状态信息
                            //状态码
                            statusCode = StatusCode.OKAdd.ToString();
                            //提交事务
                            db.CommitTransaction();
                            #endregion

                            // Returns the return-detail key after the commit.
                            return returnValue;
                        }
                        catch (Exception ex)
                        {
                            // Undoes every write of this call.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
        }

        /// <summary>
        /// 储物柜租赁退租NEW
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="LockersRight">储物柜基础内容</param>
        /// <param name="LockersRightBackDetailEntity">储物柜退款详情</param>
        /// <param name="tbackticketMainEntity">退款主表</param>
        /// <param name="TicketZLYHRecordEntity">写票记录</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns></returns>
        public string RentBackNew2(BaseUserInfo userInfo, LockersRightEntity LockersRight, LockersRightBackDetailEntity LockersRightBackDetailEntity
            , tbackticketMainEntity tbackticketMainEntity, TicketZLYHRecordEntity TicketZLYHRecordEntity, out string statusCode, out string statusMessage)
        {
            // Return flow that records a refund main row instead of a cash order. It applies both
            // the stored-status check of RentBackNew and the count check of RentBack, adjusts the
            // rights and equipment rows, inserts the refund and a return detail linked to it, and
            // optionally a ticket record.
            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            // Every read and write below shares this transaction.
                            db.BeginTransaction();

                            //租赁物品的退租
                            LockersRightManager LockersRightManager = new LockersRightManager(db, userInfo);
                            LockersRightEntity LockersRightTemp = LockersRightManager.GetEntity(LockersRight.Id.ToString());
                            // Same stored-status guard as RentBackNew, with rollback.
                            if (LockersRightTemp.Status == 1)
                            {
                                statusCode = StatusCode.DeviceOutService.ToString();
                                statusMessage = "租赁物品已经全部退租,此次退租失败";
                                db.RollbackTransaction();
                                db.Close();
                                return "";
                            }
                            // Second guard on the caller's own counts, as in RentBack.
                            if (LockersRight.Backcount == LockersRight.Rentcount)
                            {
                                statusCode = StatusCode.DeviceOutService.ToString();
                                statusMessage = "租赁物品已经全部退租,此次退租失败";
                                return "";
                            }
                            // Same status arithmetic as RentBack, computed before Backcount is
                            // raised.
                            LockersRight.Status = (LockersRight.Rentcount - LockersRight.Backcount - LockersRightBackDetailEntity.Backcount) == 0 ? 1 : 3;
                            LockersRight.Backcount = (LockersRight.Backcount == null ? 0 : LockersRight.Backcount) + LockersRightBackDetailEntity.Backcount;

                            // Writes the caller's adjusted rights entity.
                            LockersRightManager.UpdateEntity(LockersRight);

                            //更新设备信息
                            tequipdetailManager tequipdetailManager = new tequipdetailManager(db, userInfo);
                            tequipdetailEntity tequipdetailEntity = tequipdetailManager.GetEntity(LockersRight.Tequip_detail_Id.ToString());
                            // Equipment count lowered by the returned quantity, then Status set to
                            // 0 or 2 as in RentBackNew.
                            tequipdetailEntity.RentCount = tequipdetailEntity.RentCount - LockersRightBackDetailEntity.Backcount;
                            if (tequipdetailEntity.RentCount == 0)
                            {
                                tequipdetailEntity.Status = 0;
                            }
                            else
                            {
                                tequipdetailEntity.Status = 2;
                            }
                            // Writes the recomputed equipment row.
                            tequipdetailManager.Update(tequipdetailEntity);

                            //退款
                            tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(db, userInfo);
                            // The refund key is copied as returned, with no ToInt32 conversion,
                            // onto the return detail's TbackticketMainid.
                            string tbackTicketMainid = tbackticketMainManager.Add(tbackticketMainEntity);

                            //退租详情
                            LockersRightBackDetailEntity.TbackticketMainid = tbackTicketMainid;

                            //退租详情
                            LockersRightBackDetailManager LockersRightBackDetailManager = new LockersRightBackDetailManager(db, userInfo);
                            // The return detail is inserted after it holds the refund key; its own
                            // key is the result.
                            returnValue = LockersRightBackDetailManager.Add(LockersRightBackDetailEntity);

                            statusMessage = LockersRightBackDetailManager.GetStateMessage(statusCode);

                            if (TicketZLYHRecordEntity != null)
                            {
                                // Optional ticket record linked to the new return detail.
                                TicketZLYHRecordEntity.LockersRightBackDetailID = ConvertUtil.ToInt32(returnValue);
                                TicketZLYHRecordManager TicketZLYHRecordManager = new TicketZLYHRecordManager(db, userInfo);
                                TicketZLYHRecordManager.Add(TicketZLYHRecordEntity);
                            }


                            #region 状态信息
                            //状态码
                            statusCode = StatusCode.OKAdd.ToString();
                            //提交事务
                            db.CommitTransaction();
                            #endregion

                            // Returns the return-detail key after the commit.
                            return returnValue;
                        }
                        catch (Exception ex)
                        {
                            // Undoes the rights, equipment, refund and detail writes.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
        }

        /// <summary>
        /// 储物柜租赁退租NEW
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="LockersRightBackDetailEntity">储物柜退款详情</param>
        /// <param name="tbackticketMainEntity">退款主表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns></returns>
        public string RentBackNew3(BaseUserInfo userInfo, LockersRightBackDetailEntity LockersRightBackDetailEntity
            , tbackticketMainEntity tbackticketMainEntity, out string statusCode, out string statusMessage)
        {
            // Attaches a new refund main row to an existing return detail: the refund is inserted,
            // its key set on the detail, and the detail updated, all in one transaction;
            // string.Empty is returned on success.
            string returnValue = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbUser = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUser.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开数据库
                            db.Open(BusinessDbConnection);
                            // The refund insert and the detail update share this transaction.
                            db.BeginTransaction();

                            //退款
                            tbackticketMainManager tbackticketMainManager = new tbackticketMainManager(db, userInfo);
                            // Key of the new refund, copied unconverted onto the detail.
                            string tbackTicketMainid = tbackticketMainManager.Add(tbackticketMainEntity);

                            //退租详情
                            LockersRightBackDetailEntity.TbackticketMainid = tbackTicketMainid;
                            LockersRightBackDetailManager LockersRightBackDetailManager = new LockersRightBackDetailManager(db, userInfo);
                            // Passed to Update rather than Add, unlike RentBackNew2, which inserts
                            // the detail.
                            LockersRightBackDetailManager.Update(LockersRightBackDetailEntity);

                            statusMessage = LockersRightBackDetailManager.GetStateMessage(statusCode);

                            #region 状态信息
                            //状态码
                            statusCode = StatusCode.OKAdd.ToString();
                            //提交事务
                            db.CommitTransaction();
                            #endregion

                            // returnValue is never reassigned, so this returns string.Empty.
                            return returnValue;
                        }
                        catch (Exception ex)
                        {
                            // Undoes the refund insert and the detail update.
                            db.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(dbUser, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(dbUser, userInfo, ex);
                    // Second log entry on the way out.
                    throw ex;
                }
                finally
                {
                    dbUser.Close();
                }
            }
        }
        #endregion
    }
}
