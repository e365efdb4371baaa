/*
 * Serves ticket-sale records through a service class in which every public method follows one
 * pattern. Each method starts a debug timer, writes a text log line, opens a user-center database
 * helper and then a business database helper, runs one call on a TicketSaleManager bound to the
 * business helper (or on DbLogic for paging), and closes both helpers in finally blocks. The
 * user-center connection carries only the access entries, change entries and exception records,
 * while all ticket-sale reads and writes use the business connection. Exceptions are logged
 * through BaseExceptionManager and rethrown, so EndDebug is reached only on success. Several
 * multi-row writes wrap their loop in a business-database transaction that is committed after the
 * loop and rolled back in the catch. The class derives from MarshalByRefObject so it can be called
 * by reference across application domains, and its WCF ServiceBehavior attribute sends exception
 * details to clients inside faults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// TicketSale
    /// 票务销售流水
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class TicketSaleService : MarshalByRefObject, ITicketSaleService, ITicketSaleServiceAuto
    {
        # region 属性
        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "TicketSale";
        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        /// <summary>
        /// Reads all columns of the rows whose fieldName column matches one of values, ordered by
        /// the sort-code column. The caller cannot choose the order for this overload, because the
        /// sort argument handed to the manager is fixed.
        /// </summary>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The value returned here is handed back to EndDebug at the end of the method.
            // EndDebug sits after the using block, so the timing is only closed when no exception
            // escapes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // values is joined into the text before anything else runs, so a null array throws
            // ArgumentNullException from string.Join before any database is opened. A null
            // userInfo fails no later than the RealName access on this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            //返回
            DataTable dt = new DataTable(TicketSaleEntity.TableName);

            // The helper type is read from BaseSystemInfo.UserCenterDbType on every call, while
            // the connection string comes from the instance field. Close runs in the finally
            // block, and the using disposes the helper afterwards.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // UserCenterDbConnection is a readonly field initialised from BaseSystemInfo
                    // when the service object is built. A later change to BaseSystemInfo therefore
                    // does not reach an instance that already exists.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    // The access entry is written before the business query, so it is recorded
                    // even when the query later fails. serviceName labels the entry, and the text
                    // names which overload ran.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    #endregion

                    // The business helper is nested inside the user-center block on purpose. Its
                    // catch can then log a business failure through the user-center connection
                    // while that connection is still open.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // A new manager is created for each call and bound to this call's
                            // business helper and user. No manager or business connection outlives
                            // the request.
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // The sort-code column is passed as the sort argument, so the caller's
                            // values only shape the condition and never the order of the rows.
                            dt = ticketSaleManager.GetDataTable(fieldName, values, TicketSaleEntity.FieldSortCode);
                            // The name is set again after the manager call because the returned
                            // table is what goes back to the caller, and a DataTable without a
                            // TableName cannot be serialized. This keeps the name fixed to the
                            // entity table whatever the manager produced.
                            dt.TableName = TicketSaleEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A failure in the business block is recorded against the user-center
                            // connection, which is still open at this point, and is then rethrown
                            // into the outer block.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on both the
                            // success path and the failure path, before control leaves the inner
                            // using.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This outer catch receives failures from opening the user-center connection,
                    // from writing the access entry, and anything the inner catch rethrows. It
                    // logs each one before rethrowing it.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // The start value taken on entry is paired with the end here. When an exception
            // propagates, this line is skipped.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        /// <summary>
        /// 根据 SQL 语句，获取实体列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">查询列</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {

            // Returns the columns named in selectField for rows matching the whereSql text,
            // ordered by sort. All three may be null. Apart from the sort default below, their
            // handling is left to TicketSaleManager.GetDataTable.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The raw selectField, whereSql and sort are written to the text log as received,
            // before the sort default is applied.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            //返回
            DataTable dt = new DataTable(TicketSaleEntity.TableName);

            // An empty or null sort falls back to the sort-code column. For example, a call with
            // sort = "" runs as if TicketSaleEntity.FieldSortCode had been passed. The text log
            // still shows the empty sort, because it was written first.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketSaleEntity.FieldSortCode;
            }

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    // The access label names the overload (here the second data-table read), so
                    // entries can tell the overloads apart even though they share one method name.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    #endregion

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // selectField and whereSql reach the manager exactly as given. Only
                            // sort may have been replaced above.
                            dt = ticketSaleManager.GetDataTable(selectField, whereSql, sort);
                            // The table is renamed as in the first overload, so every data-table
                            // read returns a table named after the entity table.
                            dt.TableName = TicketSaleEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
        /// 根据条件获取实体列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数串：格式-  键,对符号,值</param>
        /// <param name="selectField">查询列</param>
        /// <param name="sort">排序</param>
        /// <returns>返回</returns>
        public System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {

            // Performs the same read as the whereSql overload, but the condition is a list of
            // key/value pairs. ConvertUtil.ParametersToString renders that list only for the log
            // line, and the pairs themselves go to the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            //返回
            DataTable dt = new DataTable(TicketSaleEntity.TableName);

            // Applies the same empty-sort fallback as the whereSql overload. For example, sort =
            // null with the pair list [(Code, "A1")] reaches the manager as that list plus the
            // sort-code column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketSaleEntity.FieldSortCode;
            }

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    #endregion

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // The pair list is forwarded unchanged. How the pairs are combined,
                            // and what an empty list means, is decided by the manager.
                            dt = ticketSaleManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = TicketSaleEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
        /// 根据 SQL 语句，获取分页实体列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">输出：总记录数</param>
        /// <param name="selectField">查询列</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页行数</param>
        /// <param name="group">分组</param>
        /// <returns>返回</returns>
        public System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize,
            string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows and, through recordCount, the total count for the
            // condition. Unlike the other reads, this one calls DbLogic directly instead of
            // TicketSaleManager. It passes sort as given, with no fallback to the sort-code column
            // when sort is empty.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the text log; pageSize and group are not recorded.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            //返回
            DataTable dt = new DataTable(TicketSaleEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    #endregion

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No manager is created in this method, because the paging call takes
                            // the helper and the table details directly.
                            businessDbHelper.Open(BusinessDbConnection);

                            // DbLogic.GetDataTableByPage receives the entity table name and the Id
                            // column explicitly, together with sort, page index, page size,
                            // columns, condition and group. recordCount is assigned only by this
                            // out argument. Every path that skips it ends in a rethrow, which is
                            // what lets the method compile.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, TicketSaleEntity.TableName, TicketSaleEntity.FieldId,
                                sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The table is renamed here too, so paged results carry the same name
                            // as the other data-table reads.
                            dt.TableName = TicketSaleEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
        /// 获取一条数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>返回对象</returns>
        public TicketSaleEntity GetEntity(BaseUserInfo userInfo, string id)
        {

            // Reads one ticket-sale entity by primary key. entity starts as null and holds
            // whatever TicketSaleManager.GetEntity returns, so a null result from the manager
            // reaches the caller unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            TicketSaleEntity entity = null;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    #endregion

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // Single reads run on the already open business connection without a
                            // transaction.
                            entity = ticketSaleManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return entity;
        }

        /// <summary>
        /// 获取一条数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>返回对象</returns>
        public TicketSaleEntity GetEntityByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        {
            // Follows the same flow as GetEntity, but finds the row by its code column through the
            // manager's GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            TicketSaleEntity entity = null;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    #endregion

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // The code is passed through as given; what an unknown code returns is
                            // decided by the manager, and that result is returned as is.
                            entity = ticketSaleManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return entity;
        }

        /// <summary>
        /// 获取主键
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>返回主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to its primary key by asking the manager for the Id column of the
            // row whose code column equals code. value is declared without a default, and the
            // final return still compiles because every path that does not assign it ends in a
            // rethrow.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string value;

            // 连接数据库         
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    #endregion

                    // 连接数据库         
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // GetProperty takes one key/value condition and one target column and
                            // returns a single string, so exactly one value comes back even if
                            // several rows share the code.
                            value = ticketSaleManager.GetProperty(new KeyValuePair<string, object>(TicketSaleEntity.FieldCode, code), TicketSaleEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
        /// 获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>返回名称</returns>
        public string GetNameByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        {
            // Works like GetIdByCode with the Name column as the target. For example, the code
            // "T001" is turned into the name stored on the row whose code column holds "T001".
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string value;

            // 连接数据库         
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    #endregion

                    // 连接数据库         
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // Only the target column differs from GetIdByCode; the condition pair
                            // is built the same way from the code column.
                            value = ticketSaleManager.GetProperty(new KeyValuePair<string, object>(TicketSaleEntity.FieldCode, code), TicketSaleEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
        /// 通过主键获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">主键</param>
        /// <returns>返回名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reads the Name column by primary key. The parameter is spelled Id, and it is used as
            // the value of the Id-column condition exactly as the lowercase id is in the other
            // overloads.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string value;

            // 连接数据库         
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    #endregion

                    // 连接数据库         
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            value = ticketSaleManager.GetProperty(new KeyValuePair<string, object>(TicketSaleEntity.FieldId, Id), TicketSaleEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
        /// 获取单个属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标列</param>
        /// <returns>返回值</returns>
        public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads one value by primary key: targetField names any column, and the result is that
            // column's value for the row whose Id equals id. GetIdByCode, GetNameByCode and
            // GetNameById are this same manager call with fixed columns.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string returnValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    #endregion

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // The Id condition is built here as a single key/value pair, so this
                            // overload uses the same manager method as the pair overload below.
                            returnValue = ticketSaleManager.GetProperty(new KeyValuePair<string, object>(TicketSaleEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }

        /// <summary>
        /// 获取单个属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>返回值</returns>
        public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads targetField for the row matching one caller-supplied key/value condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() throws NullReferenceException when the value is null.
            // That happens before any connection is opened, so a null condition value never
            // reaches the manager through this method.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    #endregion

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            returnValue = ticketSaleManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }

        /// <summary>
        /// 获取单个属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>返回值</returns>
        public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Reads targetField using a list of conditions. The list is turned into text only for
            // the log and is passed whole to the manager, which decides how the pairs are
            // combined.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string returnValue;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    #endregion

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // A single string comes back even for a list of conditions;
                            // GetProperties below is the overload that returns every matching
                            // value.
                            returnValue = ticketSaleManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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

            return returnValue;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">字段及值</param>
        /// <returns>返回值</returns>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns listed in parameters on the row with primary key id, and returns
            // the count reported by the manager. Unlike the read methods, it writes no access
            // entry up front; its only log entry is the change record written after a successful
            // update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;

            // 连接数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);
                            //添加日志
                            string updateLog = ticketSaleManager.GetUpdateLog(id, parameters);

                            // GetUpdateLog on the line above runs before SetProperty, so anything
                            // it reads from the stored row reflects the row as it was before this
                            // update. If the two calls were swapped, the description would be
                            // built from the row after it had already changed.
                            returnValue = ticketSaleManager.SetProperty(id, parameters);

                            #region 记录日志

                            // The change record is written only after SetProperty returns, so a
                            // failed update leaves no change entry. No transaction is begun here,
                            // and the update has already run by the time this entry is written.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">字段及值</param>
        /// <returns>返回值</returns>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates one row chosen by a single key/value condition. The condition is first
            // resolved to an Id, and the change description, the update and the log entry all use
            // that Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            // 连接数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // GetProperty returns one string, so only one Id is taken from the
                            // condition; if several rows match, the others are not updated by this
                            // overload. Whatever comes back when nothing matches is passed
                            // straight into GetUpdateLog and SetProperty.
                            string id = ticketSaleManager.GetProperty(whereParameter, TicketSaleEntity.FieldId);

                            string updateLog = ticketSaleManager.GetUpdateLog(id, parameters);
                            // The count is assigned rather than added, because exactly one
                            // SetProperty call is made.
                            returnValue = ticketSaleManager.SetProperty(id, parameters);
                            #region 记录日志

                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">字段及值</param>
        /// <returns>返回值</returns>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching a list of conditions, one Id at a time, and returns the
            // sum of the per-row counts. For example, three matching Ids that each report 1 give
            // 3, and when no Id matches the loop never runs and the method returns 0.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;

            // 连接数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // The Id list is fetched once, before any update, so the loop does not
                            // re-query rows it has changed. No transaction is begun here, unlike
                            // in the name/values overloads below.
                            string[] ids = ticketSaleManager.GetProperties(whereParameters, TicketSaleEntity.FieldId);
                            foreach (string id in ids)
                            {
                                //添加日志
                                string updateLog = ticketSaleManager.GetUpdateLog(id, parameters);
                                // Each row gets its own change description before its update and
                                // its own log entry after it, so the log holds one entry per Id
                                // rather than one for the whole batch.
                                returnValue += ticketSaleManager.SetProperty(id, parameters);

                                #region 记录日志

                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                #endregion
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }
        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件名</param>
        /// <param name="values">条件键值</param>
        /// <param name="parameter">字段及值</param>
        /// <returns>返回值</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column value on every row whose name column holds one of values, inside a
            // single business-database transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array throws ArgumentNullException from string.Join on this line,
            // before either connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
            // 连接数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and all
                            // the updates share it. The commit after the loop ends it, and the
                            // catch calls RollbackTransaction on any failure in between.
                            businessDbHelper.BeginTransaction();
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // The lookup uses the caller's column name as given, even when that
                            // column is the Id column itself; the next overload skips the lookup
                            // in that case.
                            string[] ids = ticketSaleManager.GetProperties(name, values, TicketSaleEntity.FieldId);
                            foreach (string id in ids)
                            {
                                //添加日志
                                string updateLog = ticketSaleManager.GetUpdateLog(id, parameter);
                                // parameter is a single pair, so every row receives the same
                                // one-column update. The running total adds the count reported for
                                // each Id.
                                returnValue += ticketSaleManager.SetProperty(id, parameter);
                                #region 记录日志

                                // Log entries go through the separate user-center helper, not the
                                // business transaction, so a rollback there does not remove
                                // entries already written for earlier Ids.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                #endregion
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback comes before the exception is logged, so the business
                            // transaction is ended before anything else in the catch can fail.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名</param>
        /// <param name="values">键值</param>
        /// <param name="parameters">字段及值</param>
        /// <returns>返回值</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Sets several columns on every row whose name column holds one of values, in one
            // transaction. When name refers to the Id column, the values are used directly as
            // keys.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in the single-pair overload, a null values array throws from string.Join before
            // any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            // 连接数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            string[] ids = null;
                            // name is lowercased before the comparison, so "Id", "ID" and "id" all
                            // skip the lookup; any other name is resolved to Ids through
                            // GetProperties. A null name throws NullReferenceException here, and
                            // the catch answers it with a rollback.
                            if (name.ToLower() != "id")
                                ids = ticketSaleManager.GetProperties(name, values, TicketSaleEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // In the Id branch, each value is converted with ToString and a null
                            // element stays null. For example, values {5, "A7", null} become the
                            // keys "5", "A7" and null, and each one is passed as is to
                            // GetUpdateLog and SetProperty.
                            foreach (string id in ids)
                            {
                                //添加日志
                                string updateLog = ticketSaleManager.GetUpdateLog(id, parameters);
                                // The total adds each Id's reported count, so the result is the
                                // sum across all the keys taken by the loop.
                                returnValue += ticketSaleManager.SetProperty(id, parameters);
                                #region 记录日志

                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                #endregion

                            }
                            // A single commit covers the lookup and every update made in the loop.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }
        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">要更新的键值</param>
        /// <param name="updateField">要更新的列名</param>
        /// <param name="updateValues">更新列值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(DotNet.Utilities.BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Writes a different value of one column to each row: ids[i] receives updateValues[i].
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the text log first, so if either is null,
            // ArgumentNullException is thrown here before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            // 连接数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    // This method writes a start marker to the access log before the batch, and
                    // then one change entry per Id.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    #endregion

                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);
                            // The pairing needs arrays of equal length, so a mismatch is rejected
                            // before the transaction begins and before any row is touched. For
                            // example, two ids with three values throw here.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }

                            businessDbHelper.BeginTransaction();
                            // index walks updateValues in step with the foreach over ids. It is
                            // incremented only after the row's update and log entry, so the value
                            // used for ids[i] is always updateValues[i].
                            int index = 0;
                            foreach (string id in ids)
                            {
                                //添加日志
                                string updateLog = ticketSaleManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Worked example: ids {"a", "b"}, updateField "Status" and
                                // updateValues {"1", "2"} make two single-column updates, Status =
                                // "1" on a and then Status = "2" on b. The method returns the sum
                                // of their counts, 2 if each reports one row.
                                returnValue += ticketSaleManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));

                                #region 记录日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                #endregion

                                index++;
                            }
                            // The commit comes after the last pair, so every pair's update is
                            // committed together with the others.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }

        /// <summary>
        /// 批量对应更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号</param>
        /// <param name="updateField">要更新的列名</param>
        /// <param name="updateValues">更新列值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Uses the same per-row pairing as SetBatchProperties, but rows are addressed by code
            // instead of Id. The manager's SetProperty is called with the code condition directly,
            // so no Id lookup and no change description are made.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            // 连接数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // The transaction begins before the first update. An updateValues
                            // array longer than codes leaves its extra values unused. A shorter
                            // one makes updateValues[index] throw IndexOutOfRangeException once
                            // index passes its end, and the catch then calls RollbackTransaction.
                            businessDbHelper.BeginTransaction();
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // The code condition is passed to the manager, so its SetProperty
                                // decides how many rows change for each code. The reported count
                                // is added to the total.
                                returnValue += ticketSaleManager.SetProperty(new KeyValuePair<string, object>(TicketSaleEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));

                                #region 记录日志
                                // The entry records the code, the column and the new value, since
                                // no change description is built in this method.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                #endregion

                                index++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }

        /// <summary>
        /// 获取列值数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件键值</param>
        /// <param name="targetField">目标列</param>
        /// <returns>返回目标列数组值</returns>
        public string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns, as a string array, the targetField values of the rows whose fieldName
            // column matches any of values. BatchSetDeleteByCodes makes the same manager call with
            // the code and Id columns to turn codes into keys.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array throws from string.Join here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] returnValues;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    #endregion

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // The array comes straight from the manager; this method adds only
                            // logging and connection handling around it.
                            returnValues = ticketSaleManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValues;
        }

        /// <summary>
        /// 根据条件获取列值数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>返回值</returns>
        public string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Works like the overload above, but takes key/value conditions instead of a column
            // and a list of values. The SetProperty overload that takes a condition list calls the
            // same manager method to find the Ids it updates.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnValues;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    #endregion

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            returnValues = ticketSaleManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValues;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns>返回主键</returns>
        public string Add(DotNet.Utilities.BaseUserInfo userInfo, TicketSaleEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the key that AddEntity reports, together with the
            // OKAdd status code and its message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // returnValues starts empty, but since every failure rethrows, a caller never receives
            // this empty value from a failed insert.
            string returnValues = string.Empty;
            // statusCode is preset so the out parameter is assigned early. statusMessage is only
            // set inside the try, which still compiles because every path that skips it ends in a
            // throw.
            statusCode = string.Empty;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);
                            returnValues = ticketSaleManager.AddEntity(entity);
                            // The status code is the name of the OKAdd enum member as a string.
                            // GetStateMessage maps that string to the message text returned
                            // through statusMessage.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = ticketSaleManager.GetStateMessage(statusCode);

                            #region 日志记录

                            // The new key goes into the change entry, which is written only after
                            // AddEntity succeeds. No access entry is written before the insert.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValues + ")");
                            #endregion

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValues;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns>返回值</returns>
        public int Update(DotNet.Utilities.BaseUserInfo userInfo, TicketSaleEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity and returns the manager's affected count, together with the
            // OKUpdate status code and its message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            // logText holds the change description. It is filled before UpdateEntity runs, so
            // anything GetUpdateLog reads from storage comes from before this update.
            string logText = string.Empty;
            // 连接数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);
                            //添加日志
                            logText = ticketSaleManager.GetUpdateLog(entity);

                            // No transaction wraps this single update, and the change entry below
                            // is only written if UpdateEntity returns.
                            returnValue = ticketSaleManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = ticketSaleManager.GetStateMessage(statusCode);

                            #region 记录日志

                            // The entity's Id is formatted with ToString for the entry, joined to
                            // the description built before the write.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logText);
                            #endregion

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, string id)
        {

            // Calls the manager's SetDeleted for one primary key and returns its affected count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;

            // 连接数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    // This entry, carrying the Id, is written before the change, so it is recorded
                    // even if SetDeleted then fails. SetDeletedByCode instead logs after the
                    // change.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    #endregion

                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            returnValue = ticketSaleManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数：键，键对值</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Applies SetDeleted to the rows matching one key/value condition. The log line calls
            // parameter.Value.ToString(), so a null value throws NullReferenceException before any
            // connection is opened.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;

            // 连接数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    // The access entry repeats the condition in the same form as the text log and
                    // is written before the change.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    #endregion

                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // The single pair is wrapped in a one-element array before it is
                            // passed to the manager.
                            returnValue = ticketSaleManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数：键，键对值</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Works like the single-condition overload, but passes the caller's list to the
            // manager unchanged. ConvertUtil.ParametersToString renders the list for both the text
            // log and the access entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;

            // 连接数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    #endregion

                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // The manager receives the list itself, so how several conditions are
                            // combined is decided there.
                            returnValue = ticketSaleManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        {
            // Applies SetDeleted through a single code condition. The log entry carrying the code
            // is written only after a successful call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;

            // 连接数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // The code is wrapped in a single key/value pair on the code column,
                            // so this method adds no Id lookup of its own.
                            returnValue = ticketSaleManager.SetDeleted(new KeyValuePair<string, object>(TicketSaleEntity.FieldCode, code));

                            #region 记录查看日志

                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                            #endregion

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns>返回最后一个主键</returns>
        public string BatchAdd(DotNet.Utilities.BaseUserInfo userInfo, TicketSaleEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts each entity in order inside one business transaction and returns the key of
            // the last one inserted; for example, three entities return the third entity's key. An
            // empty array skips the loop, commits an empty transaction and returns an empty string
            // with the OKAdd status.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string returnValue = string.Empty;
            statusCode = string.Empty;

            // 连接数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);
                            // A null entities array makes the foreach throw
                            // NullReferenceException, and the catch answers it with a rollback.
                            foreach (TicketSaleEntity entity in entities)
                            {
                                // returnValue is overwritten on every pass, so the keys of the
                                // earlier entities survive only in their log entries.
                                returnValue = ticketSaleManager.AddEntity(entity);

                                #region 记录查看日志

                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                                #endregion

                            }
                            // The status is set after the loop and before the commit. If the
                            // commit throws, the method still ends in a rethrow rather than
                            // returning a status.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = ticketSaleManager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(DotNet.Utilities.BaseUserInfo userInfo, TicketSaleEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity in order inside one transaction and returns the sum of the
            // counts. For example, two entities each reporting 1 give 2, and an empty array gives
            // 0 with the OKUpdate status.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;
            // logText is declared without a value. It is assigned at the start of every loop pass,
            // before it is used in that pass's log entry.
            string logText;

            // 连接数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);
                            foreach (TicketSaleEntity entity in entities)
                            {
                                //添加日志
                                logText = ticketSaleManager.GetUpdateLog(entity);
                                // Each entity's change description is built before its own update,
                                // so the description comes before the write for every row in the
                                // batch.
                                returnValue += ticketSaleManager.UpdateEntity(entity);

                                #region 记录日志

                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + logText);
                                #endregion
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = ticketSaleManager.GetStateMessage(statusCode);

                            // The commit follows the status assignment. A failure anywhere in the
                            // loop skips both, and the catch rolls back every update made so far.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(DotNet.Utilities.BaseUserInfo userInfo, string[] ids)
        {
            // Applies SetDeleted to all the given primary keys in one manager call inside a
            // transaction, and returns its count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join throws ArgumentNullException for a null ids array, before any connection
            // is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;

            // 连接数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    #region 记录查看日志

                    // The entry listing the keys is written before the change, so it exists even
                    // if the change fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    #endregion

                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            businessDbHelper.BeginTransaction();
                            // The whole key array goes to one SetDeleted call. The transaction
                            // brackets this one call, with CommitTransaction on success and
                            // RollbackTransaction in the catch.
                            returnValue = ticketSaleManager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(DotNet.Utilities.BaseUserInfo userInfo, string[] codes)
        {

            // Turns codes into primary keys and applies SetDeleted to those keys in a transaction.
            // The log entry lists the resolved keys rather than the codes, and it is written after
            // the commit.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null codes array throws from string.Join here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;
            // ids starts as null and is filled by the code lookup below.
            string[] ids = null;

            // 连接数据库
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 连接数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketSaleManager ticketSaleManager = new TicketSaleManager(businessDbHelper, userInfo);

                            // The code-to-key lookup runs before BeginTransaction, so only
                            // SetDeleted is bracketed by the begin and the commit.
                            ids = ticketSaleManager.GetProperties(TicketSaleEntity.FieldCode, codes, TicketSaleEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // The resolved keys go to one SetDeleted call, the same way
                            // BatchSetDelete passes the caller's keys.
                            returnValue = ticketSaleManager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();

                            #region 记录查看日志

                            // This entry follows the commit, so it lists only keys whose change
                            // has already been committed.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                            #endregion

                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return returnValue;
        }
    }
}
