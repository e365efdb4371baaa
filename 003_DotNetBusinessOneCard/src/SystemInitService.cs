/*
 * Serves the SystemInit table as a WCF service with two database connections per call. Every
 * public method opens a user-center connection, used for audit entries and exception logging, and
 * inside it a business-database connection, where a SystemInitManager (or DbLogic, for paging)
 * does the read or write. Each call is wrapped in StartDebug/EndDebug timing and writes a LogUtil
 * text line. Most calls also record a BaseLogManager entry through the user-center helper: before
 * the business work for most reads and deletes, after it for most writes. Failures at either level
 * go to BaseExceptionManager.LogException and are rethrown, both helpers are closed in finally
 * blocks, and the multi-row writes that begin a transaction commit only after the last row and
 * roll back on any exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 系统初始化表ITEM 的摘要说明。
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class SystemInitService : MarshalByRefObject, ISystemInitService, ISystemInitServiceAuto
    {
        /// <summary>
        /// Passed as the service name with every BaseLogManager entry this class writes, so all
        /// audit rows from these methods are grouped under one name.
        /// </summary>
        private string serviceName = "SystemInit";

        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region public SystemInitService() 构造函数
        /// <summary>
        /// 系统初始化表数据访问出口
        /// </summary>
        public SystemInitService() { }
        #endregion

        #region 函数：公开：int GetDataTable... 获取数据
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug uses at the end of the method. Any
            // exception is rethrown before EndDebug is reached, so timing is closed only for calls
            // that succeed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log is written before any connection is opened, so it records the request
            // even when the database work later fails. A null userInfo fails on RealName here, and
            // a null values array makes String.Join throw ArgumentNullException, both before
            // anything is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");

            // Named with the entity table name up front. On success it is replaced by the
            // manager's table; on failure the exception leaves the method.
            DataTable dt = new DataTable(SystemInitEntity.TableName);

            // The user-center helper is opened first and stays open for the whole call. Both the
            // audit entry and any exception record are written through it, including exceptions
            // raised while the business helper is in use.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The business helper is nested inside the user-center block so its catch can
                    // still log through userCenterDbHelper. Its own finally closes it before the
                    // outer finally closes the user-center connection: business first, user center
                    // second.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            // A new manager is built per call around the freshly opened business
                            // helper and the caller's userInfo. Nothing is cached in fields, so no
                            // manager state carries over between requests.
                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // Asks the manager for rows whose fieldName matches the entries of
                            // values, ordered by the entity's sort-code field. For example,
                            // fieldName Code with values {A, B} requests the rows coded A or B.
                            dt = manager.GetDataTable(fieldName, values, SystemInitEntity.FieldSortCode);

                            // DataTable serialization needs a non-empty TableName, so the name is
                            // set again on whatever table the manager returned. Clients then
                            // always see SystemInitEntity.TableName.
                            dt.TableName = SystemInitEntity.TableName;



                        }
                        catch (Exception ex)
                        {
                            // Logged through the still-open user-center helper with the caller's
                            // userInfo, then rethrown. The outer catch also receives the rethrown
                            // exception and passes it to LogException in its turn.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs whether or not the query threw, so the business connection is
                            // closed before the using block disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Handles failures of the user-center Open or the audit Add, as well as
                    // exceptions rethrown by the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closing here releases the user-center connection even when the audit write
                    // or the nested business call failed.
                    userCenterDbHelper.Close();
                }
            }

            // Reached only when nothing was thrown, so failed calls leave no EndDebug record.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }



        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">SQL查询条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        /// <example>
        /// 调用实例
        /// <code>
        /// //查询用户表
        /// DataTable dt = SystemInitBusiness.GetDataTable("主键,编号,描述");
        /// </code>
        /// </example>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Timing starts before the sort default is applied, so EndDebug measures the whole
            // call, including both connections.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Null selectField, whereSql or sort concatenate as empty strings, so omitted
            // optionals only leave blanks in this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // Both null and empty sort fall back to the entity's sort-code field, so the manager
            // always receives a non-empty sort. A caller passing "" gets the same ordering as one
            // passing null.
            if (String.IsNullOrEmpty(sort))
            {
                sort = SystemInitEntity.FieldSortCode;
            }


            DataTable dt = new DataTable(SystemInitEntity.TableName);

            // Same two-connection shape as the field-list overload: audit and exception logging go
            // to the user-center database, the query goes to the business database.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // selectField and whereSql are forwarded exactly as given; whereSql is
                            // a condition fragment that this method does not process. sort is the
                            // defaulted value from above.
                            dt = manager.GetDataTable(selectField, whereSql, sort);

                            // The entity table name is set again so the returned table serializes
                            // with a name.
                            dt.TableName = SystemInitEntity.TableName;



                        }
                        catch (Exception ex)
                        {
                            // Recorded against the requesting user before rethrowing, so the
                            // exception entry is tied to this caller.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on success and on failure alike.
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
                    // The outer finally always runs after the inner one, so the user-center
                    // connection outlives the business connection for the whole call.
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数队列</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string selectField = null, string sort = null)
        {
            // Timing and logging follow the same order as the other table readers: debug start,
            // text log, then connections.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString renders the key-value list for the text log. The conditions
            // themselves go to the manager as pairs, not as text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + parameters.ParametersToString() + "，排序：" + sort);



            // Same default as the SQL overload: a null or empty sort becomes the sort-code field.
            if (String.IsNullOrEmpty(sort))
            {
                sort = SystemInitEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(SystemInitEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit entry below, which needs a live user-center
                    // connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // The conditions arrive as key-value pairs and go to the manager
                            // unchanged, so no SQL text is built here. The manager takes
                            // selectField first and parameters second, the reverse of this
                            // method's parameter order.
                            dt = manager.GetDataTable(selectField, parameters, sort);

                            // Renamed for serialization, as in the other GetDataTable overloads.
                            dt.TableName = SystemInitEntity.TableName;

                        }
                        catch (Exception ex)
                        {
                            // Logs the business-side failure through the user-center helper before
                            // rethrowing.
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
                    // Also receives the exception rethrown just above, along with any failure of
                    // the user-center Open or audit Add.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // Skipped when an exception escapes, because the rethrow leaves the method first.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returns the manager's table under the fixed entity table name.
            return dt;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总行数</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页尺寸</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the text log. pageSize and group are omitted, so two
            // requests that differ only in page size produce the same line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Overwritten by DbLogic on success; a failure leaves the method by exception instead.
            DataTable dt = new DataTable(SystemInitEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // If this Open throws, the outer catch handles it and the business database is
                    // never opened.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            // Paging bypasses SystemInitManager and goes straight to DbLogic, with
                            // the table name and the Id field. recordCount is assigned only by
                            // this call, and every failure throws, so the out parameter is always
                            // assigned on normal return. Unlike the other table readers, sort has
                            // no default here and is passed on exactly as given.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, SystemInitEntity.TableName, SystemInitEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);

                            // Named after the table for the same serialization reason as the other
                            // table-returning methods.
                            dt.TableName = SystemInitEntity.TableName;


                        }
                        catch (Exception ex)
                        {
                            // Logged with the user-center helper, which is still open inside the
                            // outer try.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection even if DbLogic threw part-way.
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
                    // Runs after the inner finally, so the close order stays business first, user
                    // center second.
                    userCenterDbHelper.Close();
                }
            }
            // Only successful page reads reach the debug end marker.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }
        #endregion

        #region 函数：公开：SystemInitEntity GetEntity... 获取元素信息
        /// <summary>
        /// 获取一个业务实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">id</param>
        /// <returns>业务实体</returns>
        /// <example>
        /// 调用实例
        /// <code>
        /// isOK = SystemInitBusiness.GetEntity(Id);
        /// </code>
        /// </example>
        public SystemInitEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The requested id goes into the text log before any lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Stays null until the manager answers. Whatever the manager returns for an unknown
            // id, including null, is passed back unchanged.
            SystemInitEntity entity = null;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry below is written before the lookup, so it exists even when
                    // the lookup fails.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened only after the audit entry, so a failing audit write means
                            // the business database is never touched.
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // Primary-key lookup through the manager; no further filtering is
                            // applied here.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // Recorded against this user and rethrown; no default entity is
                            // returned on failure.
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
            // Only reached when the lookup succeeded.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
        }
        #endregion

        #region 函数：公开：SystemInitEntity GetEntity... 获取元素信息
        /// <summary>
        /// 获取一个业务实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">为SystemInit表字段code赋的值</param>
        /// <returns>业务实体</returns>
        public SystemInitEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged rather than an id, because this overload searches the Code
            // column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            // Remains null unless the manager returns an entity, so callers must handle a null
            // result.
            SystemInitEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);
                            // Looks up by Code instead of Id. If several rows share the code, the
                            // manager decides which one is returned.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // The catch is the same as in GetEntity, so callers see the same
                            // exception whether they looked up by id or by code.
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
            // Debug end is skipped on any failure path.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
        }
        #endregion

        #region 函数：公开：string GetIdByCode... 获取元素信息
        /// <summary>
        /// 通过编号取Id值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">获取实体 Code</param>
        /// <returns>单一值</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code being resolved is logged before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Left unassigned. The compiler accepts this because the only path to the return
            // assigns it in the inner try, and every failure path throws.
            string result;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // Resolves the id by reading the Id column of the row whose Code
                            // equals code. This is the same call the key-value GetProperty
                            // overload makes, so an unmatched code yields whatever the manager
                            // returns for no match.
                            result = manager.GetProperty(new KeyValuePair<string, object>(SystemInitEntity.FieldCode, code), SystemInitEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // A lookup failure reaches the caller as an exception, never as an
                            // empty id.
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

            // Returns the single Id value that the manager produced.
            return result;
        }
        #endregion

        #region 获取单一属性 GetProperty... 获取单一属性
        /// <summary>
        /// 获取单一属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">设置 id</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>单一值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the id and the requested column name are logged before anything is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            // Assigned only inside the inner try; every other path throws.
            string result;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // Wraps id into the single condition Id=id and reads targetField from
                            // that row. targetField is a caller-chosen column name and is not
                            // checked against the entity's fields here.
                            result = manager.GetProperty(new KeyValuePair<string, object>(SystemInitEntity.FieldId, id), targetField);

                        }
                        catch (Exception ex)
                        {
                            // Any failure, including one from an unknown targetField inside the
                            // manager, is logged and rethrown.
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
            // Only successful reads close the debug timing.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 获取单一属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">键值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>单一值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, Object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated while building this line, so a null Value
            // throws NullReferenceException before any connection is opened. Callers must pass a
            // non-null value.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);


            // Set only by the manager call below.
            string result;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // The caller's pair is forwarded unchanged, so the condition column is
                            // whatever Key names.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged with this user before rethrowing to the service caller.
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
            // Debug end is reached only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 获取单一属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">设置参数队列</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>单一值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is rendered into the text log through ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + parameters.ParametersToString() + "，获取数据列：" + targetField);

            // Assigned only inside the inner try.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // Every pair in parameters is forwarded together as the condition
                            // list, and the manager decides how the pairs combine. Only one string
                            // comes back, so when several rows match, the manager decides which
                            // value is returned.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // The exception reaches the caller after logging; no partial value is
                            // returned.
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
            // Skipped on failure, like every other EndDebug in this class.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region 函数：公开：int SetProperty... 设置一个属性
        /// <summary>
        /// 设置一个属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">键</param>
        /// <param name="parameters">参数队列</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, Object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the id and the column-value pairs are logged before the update.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + parameters.ParametersToString());


            // Starts at zero and is replaced only by the manager's affected-row count. A failure
            // throws rather than returning a count.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no audit entry is written at this point. The entry
                    // is added after the update so it can carry the change description.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun in this overload; the update runs on the
                            // helper as opened.
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);
                            // The change description is taken before SetProperty runs, so anything
                            // it reads from the stored row reflects the values before this update.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // Sets the columns named in parameters on the row with this id. The
                            // returned count is what the method reports.
                            result = manager.SetProperty(id, parameters);

                            //添加用户日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Because the audit entry comes after the update, a failure here means
                            // no audit entry is written for this change.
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
            // Only a completed update reaches the debug end marker.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region SetProperty... 设置条件属性（whereParameter 为条件队列）
        /// <summary>
        /// 设置条件属性（whereParameter 为条件队列）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">键</param>
        /// <param name="parameters">参数队列</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, Object> whereParameter, List<KeyValuePair<string, Object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The where-pair and the update list are both rendered in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + whereParameter.ParametersToString() + "），更新：（" + parameters.ParametersToString() + "）");


            // Replaced by the single update's count below.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);
                            // Resolves the condition to one id through GetProperty on the Id
                            // column, so only that one row is updated even if more rows satisfy
                            // whereParameter. SetProperty03 is the overload that updates every
                            // match. If nothing matches, the value GetProperty returns for no
                            // match is used as the id.
                            string id = manager.GetProperty(whereParameter, SystemInitEntity.FieldId);
                            // Same order as SetProperty01: describe the change, update, then write
                            // the audit entry.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // Updates by the resolved id, not by the original condition.
                            result = manager.SetProperty(id, parameters);

                            //添加用户日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Logged with this user and rethrown.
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
            // Reached only when the update and the audit write both succeeded.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 设置条件属性（whereParameters 为条件队列）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件队列</param>
        /// <param name="parameters">参数队列</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, List<KeyValuePair<string, Object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list and the update list both go into the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + whereParameters.ParametersToString() + "），更新：（" + parameters.ParametersToString() + "）");


            // Accumulates across rows: each SetProperty adds its own affected count, so two
            // matching ids with one row each return 2.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // First collects every id that matches the whole condition list, then
                            // updates them one at a time. An empty result leaves result at 0 and
                            // writes no audit entries.
                            string[] ids = manager.GetProperties(whereParameters, SystemInitEntity.FieldId);
                            // No transaction is begun on dbHelper in this overload, unlike
                            // SetProperty04 and 05, so this method does not undo updates already
                            // made when a later row throws.
                            foreach (string id in ids)
                            {
                                // Each row gets its own change description, taken before that row
                                // is updated.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Adds this row's count to the running total.
                                result += manager.SetProperty(id, parameters);

                                //添加用户日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Ends the loop; rows not yet reached are left untouched.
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
            // Only a fully completed loop reaches the debug end marker.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region 函数：公开：int SetProperty 设置
        /// <summary>
        /// 属性设置
        /// </summary>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // String.Join over the object array writes each value's ToString. A null values array
            // throws ArgumentNullException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + parameter.ParametersToString() + "）");


            // Summed over every matched row below.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Begun right after opening, so the id lookup and every update below
                            // run inside the transaction. CommitTransaction is reached only after
                            // the last row.
                            dbHelper.BeginTransaction();

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);
                            // Finds the ids of the rows whose name column matches any of values.
                            // For name Code and values {A, B}, the rows coded A or B are selected.
                            string[] ids = manager.GetProperties(name, values, SystemInitEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The single-pair overloads of GetUpdateLog and SetProperty are
                                // used, since this method sets only one column.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // Each row's count is added to the total; all of these changes are
                                // held by the open transaction until commit.
                                result += manager.SetProperty(id, parameter);

                                //添加用户日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // Commits only after every matched row was updated and audited.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback runs before the exception is logged, so every update made
                            // in this call is undone. The audit rows already written through
                            // userCenterDbHelper go through another helper and are not part of
                            // this transaction.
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
            // Debug end is skipped whenever a rollback happened.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 设置条件属性（whereParameters 为条件队列）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">参数名</param>
        /// <param name="values">参数值队列 操作方法类似 ...Where in (解析参数值队列)</param>
        /// <param name="parameters">参数队列</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, Object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition values and the update pairs are logged before any work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + parameters.ParametersToString() + "）");



            // Summed across the ids chosen below.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Begun before the id resolution, so both branches below and every
                            // update share the transaction.
                            dbHelper.BeginTransaction();

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);
                            string[] ids = null;
                            // A name that lowercases to id, such as Id or ID, means values are
                            // already ids, so the lookup is skipped and each value is converted
                            // with ToString, with null entries kept as null. For example, name Id
                            // with values {5, "x"} gives ids {"5", "x"}. Any other name goes
                            // through GetProperties to find the matching ids.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, SystemInitEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());


                            // On the id path the ids are used as given, without a lookup. Each
                            // SetProperty reports how many rows it changed, and result sums these
                            // counts.
                            foreach (string id in ids)
                            {
                                // Change description first, update second, for each id.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);

                                //添加用户日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // Commits once every id has been processed and audited.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update in this call before logging and rethrowing.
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
            // Only reached after a successful commit.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region 函数：公开：int SetBatchProperties 批量属性设置
        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <returns>影响的记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, String[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are logged in full. A null ids or updateValues array makes String.Join
            // throw here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");


            // Total of the per-row counts from the loop below.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The start-of-batch audit entry written below precedes both the length check
                    // and the transaction.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());


                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {

                            // Opened before the length check, so the mismatch case is logged
                            // through the normal exception path.
                            dbHelper.Open(BusinessDbConnection);

                            // Created before validation; it does nothing until the loop.
                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // ids and updateValues are paired by position, so their lengths must
                            // match. A mismatch is logged and thrown here, before any row is
                            // touched. With ids {a, b} and updateValues {1, 2}, row a gets 1 and
                            // row b gets 2 in updateField.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                // This throw is handled by the enclosing catch like any other
                                // failure of the batch.
                                throw ex;
                            }


                            {
                                // The transaction starts only after the length check passes. The
                                // bare braces around this section only scope the block and add no
                                // condition.
                                dbHelper.BeginTransaction();

                                // Moves through updateValues in step with the foreach over ids.
                                int index = 0;
                                foreach (string id in ids)
                                {
                                    // A single-pair update of updateField to this row's value is
                                    // built for each id, and its description is taken before the
                                    // write.
                                    string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                    // Applies this row's value, and the count is added to the
                                    // total.
                                    result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));

                                    //添加用户日志
                                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);

                                    // Advanced last, so the next id is paired with the next value.
                                    index++;
                                }

                                // Commits only after every pair was written and audited.
                                dbHelper.CommitTransaction();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Every row written in this batch is rolled back before the exception
                            // is logged and rethrown.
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
            // Only a committed batch reaches the debug end marker.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region 函数：公开：int SetBatchPropertiesByCode 根据编号批量属性设置
        /// <summary>
        /// 根据编号批量属性设置
        /// </summary>
        /// <returns>影响的记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, String[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are logged; a null codes or updateValues array throws here, before
            // anything is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");



            // Sums the counts from each code's update.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);
                            // Begun after the manager is created but before any update, so all
                            // per-code writes share one transaction.
                            dbHelper.BeginTransaction();

                            // index pairs each code with updateValues[index]. There is no length
                            // check in this method, so updateValues must have at least as many
                            // entries as codes, or the indexer throws IndexOutOfRangeException and
                            // the catch rolls back. Values beyond the number of codes are ignored.
                            int index = 0;
                            foreach (string code in codes)
                            {

                                // Uses the manager's pair-condition overload with Code=code as the
                                // condition and updateField=value as the update. No id lookup and
                                // no change description are produced.
                                result += manager.SetProperty(
                                    new KeyValuePair<string, Object>(SystemInitEntity.FieldCode, code),
                                    new KeyValuePair<string, object>(updateField, updateValues[index]));

                                // With no GetUpdateLog taken, the audit text records only the
                                // code, the field name and the new value.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(),
                                    "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);

                                // Advanced after each code so the next code takes the next value.
                                index++;
                            }

                            // Commits once every code has been processed.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every code's update in this call before logging the
                            // exception.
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
            // Only a committed batch reaches here.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region 函数：公开：string[] GetProperties... 获取多个属性
        /// <summary>
        /// 通过条件数组获取数据库中某一列的列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>列值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition values and the target column are logged; a null values array throws in
            // String.Join here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);

            // Filled only by the manager call; every failure throws.
            string[] result;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // Returns targetField from every row whose fieldName matches an entry
                            // in values, as an array. With fieldName Code, values {A, B} and
                            // targetField Id, it yields the ids of those rows. Order and
                            // duplicates are decided by the manager.
                            result = manager.GetProperties(fieldName, values, targetField);

                        }
                        catch (Exception ex)
                        {
                            // The caller gets an exception, never a partial array.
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
            // Debug end is reached only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 通过查询条件队列查询数据，返回数据列的值队列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">查询条件队列</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>值队列</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list and the target column go into the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + whereParameters.ParametersToString() + "，获取列值数组：" + targetField);

            // Assigned only inside the inner try.
            string[] result;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // The whole condition list is passed at once, and one targetField
                            // value comes back per matching row.
                            result = manager.GetProperties(whereParameters, targetField);

                        }
                        catch (Exception ex)
                        {
                            // Logged with this user and rethrown.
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
            // Reached only when the lookup succeeded.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region 函数：公开：string Add... 新增
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">业务实体</param>
        /// <param name="statusCode">状态代码 1.0-OK 0.0-NO</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>新Id</returns>
        public string Add(BaseUserInfo userInfo, SystemInitEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the method name is logged; the entity's contents are not written to the text
            // log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");


            // Replaced by the new id on success.
            string result = string.Empty;
            // statusCode starts empty, but statusMessage is assigned only on the success path. The
            // out rule is still met because every failure path throws.
            statusCode = string.Empty;


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written before the insert, so only successful inserts are
                    // audited.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // The manager inserts the entity and returns its new id, which is both
                            // the return value and the id quoted in the audit entry.
                            result = manager.AddEntity(entity);
                            // Set to OKAdd without inspecting the returned id. The manager then
                            // maps this code to the message text.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message comes from the manager, so the text for a given status
                            // code is defined there.
                            statusMessage = manager.GetStateMessage(statusCode);

                            //添加用户日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");


                        }
                        catch (Exception ex)
                        {
                            // No transaction is begun in Add, so a failure after AddEntity (for
                            // example in the audit write) does not undo the insert here.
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
            // Debug end is reached only after the insert and its audit entry.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region 函数：公开：int Update... 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">业务实体</param>
        /// <param name="statusCode">状态代码 1.0-OK 0.0-NO</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, SystemInitEntity entity, out string statusCode, out string statusMessage)
        {

            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the method name is logged; the entity's fields are not.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");


            // Replaced by the manager's affected-row count.
            int result = 0;
            // Starts empty; statusMessage is assigned only on success, and failures throw.
            statusCode = string.Empty;

            // Declared before the connection blocks and filled inside the inner try.
            string updateLog = string.Empty;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry before the write; the update is audited only after it
                    // succeeds.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);
                            // The change description comes from the incoming entity and is taken
                            // before UpdateEntity writes it, while the stored row still holds its
                            // previous values.
                            updateLog = manager.GetUpdateLog(entity);
                            // result is the manager's affected-row count. statusCode is set to
                            // OKUpdate whatever that count is, so an update that matched no row
                            // still reports OKUpdate.
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message text for OKUpdate comes from the manager.
                            statusMessage = manager.GetStateMessage(statusCode);

                            //添加用户日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Logged with this user and rethrown; no status is returned on
                            // failure.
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
            // Only a completed update with its audit entry reaches here.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 函数：公开：int SetDeleted... 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">键</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is logged before anything is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");


            // Replaced by the manager's affected count.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // In this overload the audit entry with the id is written before the delete
                    // runs, so it is recorded even if the delete fails.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // Calls the manager's SetDeleted for this id; the method returns that
                            // call's affected count.
                            result = manager.SetDeleted(id);


                        }
                        catch (Exception ex)
                        {
                            // A failed delete is logged and rethrown, while the earlier audit
                            // entry stays in the user-center database.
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
            // Reached only when the delete succeeded.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);


            return result;

        }

        /// <summary>
        /// 按照条件置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, Object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs here and again in the audit text, so a null Value
            // throws NullReferenceException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());


            // Replaced by the manager's affected count.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry is written before the delete, as in SetDeleted01.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // The single pair is wrapped in a one-element array to match the
                            // manager's array-of-conditions overload.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });

                        }
                        catch (Exception ex)
                        {
                            // Logged with this user and rethrown.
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
            // Only reached after a successful delete.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 按照条件置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered into the text log before anything is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + parameters.ParametersToString());


            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry carries the same rendered condition text as the text log.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + parameters.ParametersToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // The whole list goes to the manager in one call, and the method
                            // returns that call's single affected count.
                            result = manager.SetDeleted(parameters);

                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown; no transaction is begun here.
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
            // Only reached on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="code">编号Code</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged before anything is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");


            // Replaced by the manager's affected count.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry is written after the delete in this method, so a failed
                    // delete leaves no audit entry, unlike SetDeleted01.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // Builds a one-element condition array of Code=code, the same shape
                            // SetDeleted02 builds from its caller's pair.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(SystemInitEntity.FieldCode, code) });

                            //添加用户日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown; because the audit comes after the delete,
                            // nothing was audited for this call.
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
            // Reached only when the delete and its audit entry succeeded.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region 函数：公开：string BatchAdd... 批量新增
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">业务实体队列</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>新Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, SystemInitEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the method name is logged; neither the count nor the contents of entities are
            // written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");


            // Holds only the latest id, since each iteration overwrites it. With three entities
            // the method returns the third one's id; with an empty array it returns empty.
            string result = string.Empty;
            // Starts empty; statusMessage is assigned only on the success path, and failures
            // throw.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Begun before the manager is created, so every insert in the loop
                            // shares the transaction.
                            dbHelper.BeginTransaction();

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // Entities are inserted in array order, one AddEntity call each.
                            foreach (SystemInitEntity entity in entities)
                            {
                                // Each insert's new id replaces the previous one in result.
                                result = manager.AddEntity(entity);

                                //添加用户日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Reached after the loop even when entities is empty, so an empty
                            // batch reports OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // Commit comes after the status is assigned. If commit throws, the
                            // catch rolls back and rethrows, and the status never reaches the
                            // caller.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert in the batch; the per-entity audit rows were
                            // written through the other helper and are not part of this
                            // transaction.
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
            // Only a committed batch reaches the debug end marker.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region 函数：公开：int BatchUpdate... 批量修改
        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">业务实体队列</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, SystemInitEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the method name is logged; the entities are not written to the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            // Summed across every entity's update.
            int result = 0;
            // Starts empty; statusMessage is assigned only on success.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // All updates in the loop run inside this transaction.
                            dbHelper.BeginTransaction();

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);

                            // Entities are updated in array order. An empty array skips the loop
                            // and still reports OKUpdate with result 0.
                            foreach (SystemInitEntity entity in entities)
                            {

                                //添加用户日志
                                string updateLog = manager.GetUpdateLog(entity);
                                // Each entity's change description is taken before its own
                                // UpdateEntity, and result sums the per-entity counts, so two
                                // entities updating one row each return 2.
                                result += manager.UpdateEntity(entity);
                                // entity.Id is concatenated directly, so a null Id just leaves
                                // that part of the audit text empty.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }

                            // Set once after the loop, whatever the total count is.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // Commits only after every entity was updated and audited.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update made in this batch before logging and
                            // rethrowing.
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
            // Only reached after a successful commit.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion

        #region 函数：公开：int BatchSetDelete... 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">键队列</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array makes String.Join throw ArgumentNullException before any connection
            // is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));


            // Replaced by the single SetDeleted count below.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry listing all ids is written before the transaction starts,
                    // through the user-center helper, so a rollback of the delete does not remove
                    // it.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    //添加用户日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);
                            // Although the manager is created first, no statement runs before
                            // BeginTransaction, so the SetDeleted call below is fully inside the
                            // transaction.
                            dbHelper.BeginTransaction();
                            // All ids are passed to the manager in one call. The overload is
                            // chosen by the string[] type, as opposed to the key-value array used
                            // by SetDeleted02.
                            result = manager.SetDeleted(ids);
                            // Commits the whole batch at once.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the batch delete before the exception is logged.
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
            // Only a committed delete reaches here.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 按编号批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号Code队列数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, String[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null codes array throws in String.Join before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));


            int result = 0;
            // Declared outside the connection blocks and filled by the code lookup below.
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written here; this method audits only after commit.
                    userCenterDbHelper.Open(UserCenterDbConnection);



                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            SystemInitManager manager = new SystemInitManager(dbHelper, userInfo);
                            // Codes are turned into ids before the transaction begins, so this
                            // lookup is outside the transaction. With codes {A, B} it returns the
                            // ids of the rows coded A or B.
                            ids = manager.GetProperties(SystemInitEntity.FieldCode, codes, SystemInitEntity.FieldId);
                            // Only the delete itself is covered by the transaction.
                            dbHelper.BeginTransaction();
                            // Deletes by the resolved ids, not by the codes.
                            result = manager.SetDeleted(ids);
                            // The audit entry below is written only after commit and lists the
                            // resolved ids rather than the codes passed in.
                            dbHelper.CommitTransaction();
                            //添加用户日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the delete before logging. A failure in the audit write
                            // after commit also ends here, after the delete was already committed.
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
            // Reached only when the delete committed and the audit entry was written.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }
        #endregion
    }
}
