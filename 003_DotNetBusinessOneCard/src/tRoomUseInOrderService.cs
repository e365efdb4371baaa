/*
 * Serves the tRoomUseInOrder table over WCF: reading tables, pages, entities and single columns,
 * and setting columns, adding, updating and flagging rows as deleted. Each method starts a debug
 * timer and writes a text log line. It then opens a user-center connection for operation and
 * exception logs, opens a business connection inside it, and hands the work to a per-call
 * tRoomUseInOrderManager, or to DbLogic for paging. Both connections are closed, business first,
 * before the timer stops. Most methods that work through several ids, codes or entities wrap the
 * business work in a transaction and roll it back on failure. The only per-instance state is the
 * service name and two connection strings.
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
    /// tRoomUseInOrder
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tRoomUseInOrderService : MarshalByRefObject, ItRoomUseInOrderService, ItRoomUseInOrderServiceAuto
    {
        /// <summary>
        /// Passed as the service name to every BaseLogManager entry and included in most text log
        /// lines, so each entry can be traced to this service. Nothing in this class assigns it
        /// after construction, so all calls on an instance log under the same name.
        /// </summary>
        private String serviceName = "tRoomUseInOrder";

        /// <summary>
        /// Copied from BaseSystemInfo when the instance is constructed, because instance field
        /// initializers run then. A later change to BaseSystemInfo.UserCenterDbConnection therefore
        /// does not reach an existing service instance. It is used only to open the helper that
        /// writes operation and exception logs, never for tRoomUseInOrder data.
        /// </summary>
        private readonly String UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// Copied the same way from BaseSystemInfo.BusinessDbConnection when the instance is built.
        /// Every method opens its business helper with this string, so all reads and writes of
        /// tRoomUseInOrder rows go through it, while logging goes through the user-center string
        /// above.
        /// </summary>
        private readonly String BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 获取数据
        /// <summary>
        /// 获取数据表，区别：该方法触发服务器端的 LoadXXXProfile事件
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">列名：如ColumnName</param>
        /// <param name="values">值数组：如{"ColumnValue1","ColumnValue2"}</param>
        /// <returns>结果数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, String fieldName, String[] values)
        {
            #region 系统级别信息
            // The returned start value is handed back to EndDebug at the end of the method.
            // EndDebug is reached only when no exception escapes, because every catch block below
            // rethrows. The same StartDebug/EndDebug pairing frames every method in this service.
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // userInfo must not be null, since RealName is read here before any database work.
            // values must not be null either, because String.Join throws ArgumentNullException for
            // a null array. For fieldName "Code" and values {"A","B"} the log text ends with "Code
            // in (A,B)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");
            #endregion
            // Placeholder named after the table. On success it is replaced by the manager's
            // result; on failure it is never returned, because the exception propagates to the
            // caller.
            DataTable dataTable = new DataTable(tRoomUseInOrderEntity.TableName);
            // The user-center helper is created and opened first and wraps the business helper.
            // This keeps logging and exception recording available for the whole business
            // operation, and it is closed last.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // If this open fails, for example because the user-center database is
                    // unreachable, the business work is skipped entirely and control goes to the
                    // outer catch.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // For reads, the operation log entry is written before the business query
                    // runs. A query that later fails still has its entry issued, followed by an
                    // exception entry from the catch.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened only after the operation log
                            // succeeded. If BaseLogManager.Add throws, no business connection is
                            // made for this call.
                            dbHelper.Open(BusinessDbConnection);

                            // The manager is bound to this open helper and to the caller's
                            // userInfo, and it lives only for this call. No manager state is
                            // carried from one request to the next.
                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // Rows are filtered by fieldName against the values and always ordered
                            // by FieldSortCode. Unlike the other two GetDataTable overloads, this
                            // one has no caller-supplied sort.
                            dataTable = manager.GetDataTable(fieldName, values, tRoomUseInOrderEntity.FieldSortCode);
                            // The name is set again on the returned table because WCF's
                            // DataContractSerializer refuses to serialize a DataTable whose
                            // TableName is empty. The code does not rely on the manager's table
                            // carrying a name.
                            dataTable.TableName = tRoomUseInOrderEntity.TableName;
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            // An exception from the business work is recorded through the
                            // user-center helper and rethrown. It then also passes through the
                            // outer catch, which records it again. Because of
                            // IncludeExceptionDetailInFaults on the class, WCF passes the
                            // exception details to the client in the fault.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            // Runs whether or not the query failed, and before the user-center
                            // helper is closed, so the business connection is released while
                            // logging is still available.
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    // Catches failures to open the user-center connection or to write the
                    // operation log, as well as exceptions rethrown by the inner catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    // Closing in finally releases the connection on both the success and failure
                    // paths; the enclosing using then disposes the helper as well.
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            // Skipped whenever an exception escapes, so EndDebug is paired with StartDebug only on
            // the success path.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">返回结果数据表的字段:如"Id,Name",为空时返回全部字段</param>
        /// <param name="whereSql">条件语句:可选,如"CreateOn>'2010/7/1' and Name like '张%'"</param>
        /// <param name="sort">排序:如DateTime desc,Id</param>
        /// <returns>结果数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, String selectField = null, String whereSql = null, String sort = null)
        {
            #region 系统级别信息
            // selectField, whereSql and sort are all optional. whereSql is condition text handed
            // to the manager as it is; the overload taking a List<KeyValuePair> passes conditions
            // as field/value pairs instead.
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Null optional arguments are concatenated as empty text, so a call passing only
            // userInfo logs empty select, condition and sort parts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            #endregion

            // A null or empty sort falls back to FieldSortCode, so sort = "" and sort = null both
            // order by that column. Any other value, such as "Id desc", is used as given.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomUseInOrderEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tRoomUseInOrderEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The log label "获取数据表02" distinguishes this overload from the other
                    // GetDataTable overloads, which share the method name.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // Receives the sort after the fallback above, so the manager gets
                            // FieldSortCode rather than null or an empty string.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same serialization reason as in the first overload.
                            dataTable.TableName = tRoomUseInOrderEntity.TableName;
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">参数集合</param>
        /// <param name="selectField">返回结果数据表的字段:如"Id,Name",为空时返回全部字段</param>
        /// <param name="sort">排序:如DateTime desc,Id</param>
        /// <returns>结果数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<String, Object>> parameters, String selectField = null, String sort = null)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the parameter list for the text log only; the
            // list itself is passed to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            #endregion
            // Same fallback as the whereSql overload: a null or empty sort becomes FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomUseInOrderEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tRoomUseInOrderEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // The condition arrives as field/value pairs rather than SQL text.
                            // selectField is the manager's first argument even though it is this
                            // method's second parameter.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tRoomUseInOrderEntity.TableName;
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return dataTable;
        }

        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="recordCount">总记录数:如果小于0将重新计算总记录数返回</param>
        /// <param name="sort">排序:如DateTime desc,Id</param>
        /// <param name="pageIndex">页索引:取值范围(0-Int32.MaxValue)</param>
        /// <param name="pageSize">页大小:取值范围(0-Int32.MaxValue)</param>
        /// <param name="selectField">返回结果数据表的字段:如"Id,Name",为空时返回全部字段</param>
        /// <param name="whereSql">条件语句:可选,如"CreateOn>'2010/7/1' and Name like '张%'"</param>
        /// <param name="group">分组:可选,如Category</param>
        /// <returns>结果数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, String selectField = null, String whereSql = null, String group = null)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Only pageIndex is written to the text log; pageSize and group are not recorded here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            #endregion
            // Unlike the other reads, this method does not default sort, so a null or empty sort
            // is passed to DbLogic as it is.
            DataTable dataTable = new DataTable(tRoomUseInOrderEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly with the
                            // table name and FieldId taken from the entity class, so renaming
                            // either constant changes this query. recordCount is assigned by this
                            // call. As an out parameter it must be set before a normal return, and
                            // if an exception escapes the caller gets no result at all.
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tRoomUseInOrderEntity.TableName, tRoomUseInOrderEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The renaming is needed here too, because the table comes from
                            // DbLogic rather than the manager.
                            dataTable.TableName = tRoomUseInOrderEntity.TableName;
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return dataTable;
        }
        #endregion

        #region 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">对象主键</param>
        /// <returns>tRoomUseInOrderEntity对象实体</returns>
        public tRoomUseInOrderEntity GetEntity(BaseUserInfo userInfo, String id)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            #endregion
            // Returned as it is from the manager, so whatever the manager gives for an id with no
            // row, including null, reaches the caller unchanged.
            tRoomUseInOrderEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // The lookup runs inside the try, so a failure is recorded through the
                            // user-center helper before it is rethrown to the client.
                            entity = manager.GetEntity(id);
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return entity;
        }

        /// <summary>
        /// 根据编号获取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">code，Code</param>
        /// <returns>tRoomUseInOrderEntity对象实体</returns>
        public tRoomUseInOrderEntity GetEntityByCode(BaseUserInfo userInfo, String code)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            #endregion
            tRoomUseInOrderEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The same entity lookup as GetEntity, but logged under its own label so code
                    // lookups can be told apart from id lookups.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // Selects by the code field rather than by the primary key. When
                            // several rows share a code, the manager decides which entity comes
                            // back.
                            entity = manager.GetEntityByCode(code);
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return entity;
        }
        #endregion

        #region 取字段值
        /// <summary>
        /// 按编号查Id
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">code，Code</param>
        /// <returns>String</returns>
        public String GetIdByCode(BaseUserInfo userInfo, String code)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            #endregion
            // Declared without a value. The final return compiles because every path that reaches
            // it goes through the assignment in the inner try; every other path throws.
            String result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // The one-pair condition FieldCode = code picks the row, and FieldId
                            // names the column returned as a string. For code "R01" this returns
                            // the Id of the row whose code is R01.
                            result = manager.GetProperty(new KeyValuePair<String, Object>(tRoomUseInOrderEntity.FieldCode, code), tRoomUseInOrderEntity.FieldId);
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 按编号查名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">code，Code</param>
        /// <returns>String</returns>
        public String GetNameByCode(BaseUserInfo userInfo, String code)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            #endregion
            String result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // The same lookup as GetIdByCode, but the target column is FieldName,
                            // so the name of the row with that code is returned.
                            result = manager.GetProperty(new KeyValuePair<String, Object>(tRoomUseInOrderEntity.FieldCode, code), tRoomUseInOrderEntity.FieldName);
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 按Id取姓名
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>String</returns>
        public String GetNameById(BaseUserInfo userInfo, String Id)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            #endregion
            String result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // Filters on FieldId with the Id argument instead of on FieldCode;
                            // only the filter column differs from GetNameByCode.
                            result = manager.GetProperty(new KeyValuePair<String, Object>(tRoomUseInOrderEntity.FieldId, Id), tRoomUseInOrderEntity.FieldName);
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 取某一列的值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">对象主键</param>
        /// <param name="targetField">目标属性字段名:如Name</param>
        /// <returns>返回String</returns>
        public String GetProperty(BaseUserInfo userInfo, String id, String targetField)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            #endregion
            String result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // The id is wrapped in a FieldId pair, so one manager overload serves
                            // both id lookups and arbitrary single-field lookups. targetField can
                            // be any column name, for example "Name".
                            result = manager.GetProperty(new KeyValuePair<String, Object>(tRoomUseInOrderEntity.FieldId, id), targetField);
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 取某一列的值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">查询参数</param>
        /// <param name="targetField">目标属性字段名:如Name</param>
        /// <returns>返回String</returns>
        public String GetProperty(BaseUserInfo userInfo, KeyValuePair<String, Object> parameter, String targetField)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value must not be null: ToString is called on it for this log line before
            // any database work, so a null value throws NullReferenceException and nothing is
            // queried.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            #endregion
            String result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());


                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // The caller's pair is passed through unchanged, so its key must be a
                            // column name the manager accepts.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 取某一列的值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">查询参数</param>
        /// <param name="targetField">目标属性字段名:如Name</param>
        /// <returns>返回String</returns>
        public String GetProperty(BaseUserInfo userInfo, List<KeyValuePair<String, Object>> parameters, String targetField)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString formats the whole condition list for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            #endregion
            String result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());


                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // The whole list is handed to the manager as one condition set and a
                            // single string comes back. GetProperties with the same arguments
                            // returns the column for every matching row instead.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 设置某一列的值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">对象主键</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响行数</returns>
        public Int32 SetProperty(BaseUserInfo userInfo, String id, List<KeyValuePair<String, Object>> parameters)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            #endregion
            // Starts at zero and stays zero if the manager reports no change. On failure the
            // method throws instead of returning.
            Int32 result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no log entry is written at this point. The write
                    // methods log after the change, so the entry can include the change
                    // description.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // Built before SetProperty runs, so whatever it reads from the stored
                            // row reflects the state before the update.
                            String UpdateLog = manager.GetUpdateLog(id, parameters);
                            // The manager's affected-row count becomes this method's result
                            // unchanged.
                            result = manager.SetProperty(id, parameters);
                            // Written only after the update returned, so a failed update leaves an
                            // exception entry but no operation entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + UpdateLog);
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 设置某一列的值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响行数</returns>
        public Int32 SetProperty(BaseUserInfo userInfo, KeyValuePair<String, Object> whereParameter, List<KeyValuePair<String, Object>> parameters)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString is called with a single pair for the condition and
            // with a list for the changes.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            #endregion
            Int32 result = 0;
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

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // The condition is first resolved to one Id through GetProperty, and
                            // only the row with that Id is updated. Even if the condition matches
                            // more rows, at most that one row changes.
                            String id = manager.GetProperty(whereParameter, tRoomUseInOrderEntity.FieldId);
                            // The same Id feeds the change description, the update and the log
                            // text, so all three refer to the same row.
                            String UpdateLog = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + UpdateLog);
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 设置某一列的值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件参数集合</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响行数</returns>
        public Int32 SetProperty(BaseUserInfo userInfo, List<KeyValuePair<String, Object>> whereParameters, List<KeyValuePair<String, Object>> parameters)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            #endregion
            Int32 result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun on this helper, so each SetProperty in the
                            // loop stands on its own. If the third of five updates throws, this
                            // method does not undo the first two.
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // All matching Ids are collected first, and the loop then updates by
                            // Id. An empty array leaves result at zero and writes neither updates
                            // nor log entries.
                            String[] ids = manager.GetProperties(whereParameters, tRoomUseInOrderEntity.FieldId);
                            foreach (String id in ids)
                            {
                                String UpdateLog = manager.GetUpdateLog(id, parameters);
                                // Counts are summed across rows, so two Ids each reporting one
                                // updated row give a result of 2.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + UpdateLog);
                            }
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 设置某一列的值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">条件字段名称</param>
        /// <param name="values">字段数组</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响行数</returns>
        public Int32 SetProperty(BaseUserInfo userInfo, String name, object[] values, KeyValuePair<String, Object> parameter)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // values must not be null, because String.Join is applied to it for this log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            #endregion
            Int32 result = 0;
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
                            // The transaction covers the Id lookup and every update below, so the
                            // updates are committed together or rolled back together.
                            dbHelper.BeginTransaction();

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // Rows are always selected by a lookup on name against values, even
                            // when name is the Id column. The overload taking a parameter list
                            // skips this lookup for Id.
                            String[] ids = manager.GetProperties(name, values, tRoomUseInOrderEntity.FieldId);
                            foreach (String id in ids)
                            {
                                // A single KeyValuePair goes to GetUpdateLog and SetProperty, so
                                // exactly one column is set on each matched row.
                                String UpdateLog = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                // These entries go through the user-center helper, which is
                                // outside the transaction on the business helper, so a rollback
                                // there does not involve them.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + UpdateLog);
                            }

                            // Reached only after every row was updated; any exception jumps to the
                            // catch, which rolls back first.
                            dbHelper.CommitTransaction();
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            // Rollback comes before the exception is logged, so the transaction is
                            // ended even if writing the exception log then throws.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 设置某一列的值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">条件字段名称</param>
        /// <param name="values">字段数组</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响行数</returns>
        public Int32 SetProperty(BaseUserInfo userInfo, String name, object[] values, List<KeyValuePair<String, Object>> parameters)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            #endregion
            Int32 result = 0;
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
                            dbHelper.BeginTransaction();

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            string[] ids = null;
                            // name is lower-cased, so "Id", "ID" and "id" all take the direct
                            // path; name must not be null. For name "Code" with values {"A","B"},
                            // Ids come from a lookup. For name "Id" with values {5, 7}, the array
                            // becomes {"5","7"} without a query, and null entries stay null.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, tRoomUseInOrderEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // The same loop as the single-pair overload, but each SetProperty call
                            // receives a list of column/value pairs, so several columns change per
                            // row.
                            foreach (String id in ids)
                            {
                                String UpdateLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + UpdateLog);
                            }

                            dbHelper.CommitTransaction();
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 批量设置某一列，源键值对应不同值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">源键值集合，如：Id</param>
        /// <param name="updateField">要设置的字段名，不能为主键字段</param>
        /// <param name="updateValues">与源主键对应的值集合</param>
        /// <returns>影响行数</returns>
        public Int32 SetBatchProperties(BaseUserInfo userInfo, String[] ids, String updateField, String[] updateValues)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ids and updateValues must both be non-null already here, because String.Join is
            // applied to each before the length check below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            #endregion
            Int32 result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike the other write methods, a start entry is logged before any change,
                    // and per-row entries follow inside the loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // Values are matched to ids by position, so both arrays must have the
                            // same length. With ids {"1","2"} and updateValues {"X"}, the call
                            // stops here and nothing is updated.
                            if (ids.Length != updateValues.Length)
                            {
                                // The mismatch is recorded through the user-center helper and
                                // thrown; the catch blocks below then handle it like any other
                                // failure.
                                Exception Exp = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, Exp);
                                throw Exp;
                            }
                            dbHelper.BeginTransaction();

                            // Position counter. With ids {"1","2"} and updateValues {"X","Y"},
                            // updateField becomes "X" on row 1 and "Y" on row 2 as idNum steps
                            // from 0 to 1.
                            Int32 idNum = 0;
                            //执行批量更新
                            foreach (String id in ids)
                            {
                                // Each value is wrapped in a new pair with the same updateField,
                                // so only that column changes; the summary notes it must not be
                                // the key column.
                                String UpdateLog = manager.GetUpdateLog(id, new KeyValuePair<String, Object>(updateField, updateValues[idNum]));
                                result += manager.SetProperty(id, new KeyValuePair<String, Object>(updateField, updateValues[idNum]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + UpdateLog);
                                idNum++;
                            }

                            // All per-row updates are committed together, only after the loop has
                            // finished without an exception.
                            dbHelper.CommitTransaction();
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 批量设置某一列，源主键对应不同值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">源主键集合，如：Code</param>
        /// <param name="updateField">要设置的字段名，不能为主键字段</param>
        /// <param name="updateValues">与源主键对应的值集合</param>
        /// <returns>影响行数</returns>
        public Int32 SetBatchPropertiesByCode(BaseUserInfo userInfo, String[] codes, String updateField, String[] updateValues)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // codes and updateValues must both be non-null, because String.Join is applied to each
            // for this log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            #endregion
            Int32 result = 0;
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
                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // Values are matched to codes by position, with no Id lookup and no
                            // length comparison. updateValues needs at least as many entries as
                            // codes, or updateValues[codeNum] throws IndexOutOfRangeException and
                            // the catch rolls back the earlier updates.
                            dbHelper.BeginTransaction();

                            Int32 codeNum = 0;
                            //执行批量更新
                            foreach (String code in codes)
                            {
                                // Updates through a FieldCode condition directly instead of
                                // resolving Ids first, so the count added is whatever the manager
                                // reports for that code.
                                result += manager.SetProperty(new KeyValuePair<String, Object>(tRoomUseInOrderEntity.FieldCode, code), new KeyValuePair<String, Object>(updateField, updateValues[codeNum]));
                                // No GetUpdateLog is taken here. The entry records only the code,
                                // the field and the new value, not the value before the change.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[codeNum]);
                                codeNum++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 获取某一列的值集合
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">数据列名: 如ColumnName</param>
        /// <param name="values">数据列名对应的字符型值数组: 如{ "ColumnValue1", "ColumnValue2" }</param>
        /// <param name="targetField">目标属性字段名: 如Name</param>
        /// <returns></returns>
        public String[] GetProperties(BaseUserInfo userInfo, String fieldName, String[] values, String targetField)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // values must not be null, since String.Join is applied to it before any database
            // work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
            #endregion
            String[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // Returns the targetField value of each row whose fieldName is in
                            // values. SetProperty04 and BatchSetDeleteByCodes use the same manager
                            // call to turn codes into Ids.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 获取某一列的值集合
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标属性字段名: 如Name</param>
        /// <returns></returns>
        public String[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<String, Object>> whereParameters, String targetField)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            #endregion
            String[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());


                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // SetProperty with a list filter uses this same manager call to find
                            // Ids. Here the values are returned to the caller for any targetField.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        #endregion

        #region 数据变更
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">新增：实体对象</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>新增成功返回Id</returns>
        public String Add(BaseUserInfo userInfo, tRoomUseInOrderEntity entity, out string statusCode, out string statusMessage)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            #endregion
            // Starts empty and becomes the Id that the manager returns for the new row.
            String result = String.Empty;
            // statusCode is set up front. statusMessage is assigned only on the success path; the
            // compiler accepts this because every other path throws.
            statusCode = String.Empty;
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

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // AddEntity runs without a transaction of its own here. The Id it
                            // returns is what both the log entry and the caller receive.
                            result = manager.AddEntity(entity);
                            // The status is fixed to OKAdd once AddEntity returns. A failure never
                            // produces another status code, because it throws instead.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            #region 记录日志
                            // Logged after the insert, so only successful additions get an
                            // operation entry that carries the new Id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
                            #endregion
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">更新：实体对象</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>更新成功时返回大于0的整数</returns>
        public Int32 Update(BaseUserInfo userInfo, tRoomUseInOrderEntity entity, out string statusCode, out string statusMessage)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            #endregion
            Int32 result = 0;
            statusCode = String.Empty;
            // Initialized so it holds a value even though it is only filled inside the try.
            String UpdateLog = String.Empty;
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

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // Taken before UpdateEntity, so whatever it reads from the stored row
                            // reflects the state before the change.
                            UpdateLog = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            // As in Add, the status is fixed to OKUpdate whatever count
                            // UpdateEntity returns; zero affected rows still reports OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            #region 记录日志
                            // The log text combines the entity's Id with the change description
                            // taken before the update.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + UpdateLog);
                            #endregion
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">对象主键</param>
        /// <returns>影响行数</returns>
        public Int32 SetDeleted(BaseUserInfo userInfo, String id)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            #endregion
            Int32 result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the business connection is opened, so the entry is issued even
                    // when the flagging then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // The manager's count is returned unchanged; how the delete flag is
                            // stored is left entirely to the manager.
                            result = manager.SetDeleted(id, false);
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        public Int32 SetDeleted(BaseUserInfo userInfo, KeyValuePair<String, Object> parameter)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value must not be null, because ToString is called on it here and again in
            // the log entry below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            #endregion
            Int32 result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // The single pair is wrapped in a one-element array to reach the
                            // manager's array overload. Unlike the id and list overloads, no
                            // second argument is passed.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响行数</returns>
        public Int32 SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<String, Object>> parameters)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            #endregion
            Int32 result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // As with the other SetDeleted overloads, the entry is written before the
                    // business work and records the full parameter list.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // The list goes to the manager as it is, with false as the second
                            // argument, matching the id overload.
                            result = manager.SetDeleted(parameters, false);
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        /// <summary>
        /// 根据编号置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">关键字编号</param>
        /// <returns>影响行数</returns>
        public Int32 SetDeletedByCode(BaseUserInfo userInfo, String code)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            #endregion
            Int32 result = 0;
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

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // The code becomes a one-element FieldCode condition for the same
                            // array overload that SetDeleted with one pair uses.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<String, object>(tRoomUseInOrderEntity.FieldCode, code) });

                            #region 记录日志
                            // Logged after the change, unlike the other SetDeleted overloads,
                            // which log first; a failed call leaves only an exception entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                            #endregion
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">批量新增：tRoomUseInOrderEntity对象实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>新增成功返回Id</returns>
        public String BatchAdd(BaseUserInfo userInfo, tRoomUseInOrderEntity[] entities, out string statusCode, out string statusMessage)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            #endregion
            // Overwritten on each pass, so the method returns the Id of the last entity added. For
            // an empty array it stays String.Empty while the status is still set to OKAdd.
            String result = String.Empty;
            statusCode = String.Empty;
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

                            // One transaction wraps all inserts: if the third of five entities
                            // fails, the first two are rolled back with it.
                            dbHelper.BeginTransaction();

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            foreach (tRoomUseInOrderEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                #region 记录日志
                                // One entry is written per entity through the user-center helper,
                                // which is not part of the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
                                #endregion
                            }
                            // Set once after the loop, so it reports OKAdd only when every entity
                            // was added.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            dbHelper.CommitTransaction();
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">批量更新：实体对象</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public Int32 BatchUpdate(BaseUserInfo userInfo, tRoomUseInOrderEntity[] entities, out string statusCode, out string statusMessage)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            #endregion
            // Summed over the entities: three entities each reporting one updated row give 3.
            Int32 result = 0;
            statusCode = String.Empty;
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

                            dbHelper.BeginTransaction();

                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            foreach (tRoomUseInOrderEntity entity in entities)
                            {
                                // Taken before each UpdateEntity, for the same reason as in
                                // Update.
                                String UpdateLog = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                #region 记录日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + UpdateLog);
                                #endregion
                            }
                            // As in Update, the status is OKUpdate for any completed loop,
                            // whatever the summed count is.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            dbHelper.CommitTransaction();
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 批量置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">对象主键集合</param>
        /// <returns>影响行数</returns>
        public Int32 BatchSetDelete(BaseUserInfo userInfo, String[] ids)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ids must not be null, since String.Join is applied to it for this log line and again
            // for the log entry below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            #endregion
            Int32 result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the business work, so the entry is issued even if the flagging
                    // then fails and is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // The whole id array goes to the manager in one call inside a
                            // transaction, so the rollback in the catch covers every id together.
                            dbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }

        /// <summary>
        /// 根据编号批量置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号集合</param>
        /// <returns>影响行数</returns>
        public Int32 BatchSetDeleteByCodes(BaseUserInfo userInfo, String[] codes)
        {
            #region 系统级别信息
            Int32 debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
            #endregion
            Int32 result = 0;
            String[] ids = null;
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
                            tRoomUseInOrderManager manager = new tRoomUseInOrderManager(dbHelper, userInfo);
                            // Codes are resolved to Ids before the transaction begins, so this
                            // lookup runs outside what the catch rolls back.
                            ids = manager.GetProperties(tRoomUseInOrderEntity.FieldCode, codes, tRoomUseInOrderEntity.FieldId);

                            dbHelper.BeginTransaction();
                            // The resolved Ids, not the codes, are flagged, with the same manager
                            // call that BatchSetDelete uses.
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();

                            // Logged after the commit, and it lists the Ids resolved above rather
                            // than the codes the caller sent.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        #region CatchBlock
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        #endregion
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                #region CatchBlock
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                #endregion
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            #region 系统级别信息
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            #endregion
            return result;
        }
        #endregion
    }
}
