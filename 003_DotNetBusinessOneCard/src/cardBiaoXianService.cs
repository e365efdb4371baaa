/*
 * Serves the cardBiaoXian records as a WCF service. Each public method opens a helper on the
 * user-centre database, which receives audit entries and exception logs. Inside it, a second
 * helper on the business database lets a cardBiaoXianManager, or DbLogic for paging, do the actual
 * read or write. Most methods run the same steps in order: StartDebug, a text log line, open
 * user-centre, open business, query or change, close business, close user-centre, then EndDebug.
 * Reads record their audit entry before touching business data, while most writes build an update
 * log, apply the change, then record the entry. Multi-row writes that must succeed or fail as a
 * whole run in a business transaction that is committed after the loop and rolled back in the
 * catch.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// cardBiaoXian 服务基类
    /// 服务模块名称 服务程序集名称（程序集版本） 描述
    /// cardBiaoXian DotNet.Business.OneCard.dll(1.0.0.0)  提供 获取单个对象、获取数据集合的WCF接口服务
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class cardBiaoXianService : MarshalByRefObject, IcardBiaoXianService, IcardBiaoXianServiceAuto
    {
        #region 属性

        /// <summary>
        /// 服务内部名称标识
        /// </summary>
        private string serviceName = "cardBiaoXian";

        /// <summary>
        /// 系统中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #endregion
        #region 服务接口方法

        #region GetDataTable(归档数据...) 返回值:DataTable

        /// <summary>
        /// 获取数据表--按条件列的值集合获取数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">条件值</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Placeholder that already carries the entity's table name. It is replaced by the
            // manager's result on success and is never returned on failure, because every catch
            // rethrows.
            DataTable returnDT = new DataTable(cardBiaoXianEntity.TableName);
            // The outer helper talks to the user-centre database. It must be open before any
            // business work so that the audit entry and any exception log have a live connection.
            // The using block disposes it whichever way control leaves.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // Everything touching the user-centre connection, including the nested business
                // block, runs inside this try. A failure anywhere is logged and rethrown from
                // here.
                try
                {
                    // Opening inside the try means a connection failure goes through LogException
                    // and is rethrown like any other error.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The access is audited before the business query runs, so a read is recorded
                    // even when the query later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // A second, separate helper serves the business database. Its provider comes
                    // from BusinessDbType, so the two databases need not use the same kind of
                    // server.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business-side errors are caught here first, while the user-centre helper
                        // is still open to log them.
                        try
                        {
                            // The business connection opens only after the audit entry has been
                            // written.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // The manager is built on the business helper, so its queries go
                            // through the connection opened just above.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // Returns rows whose fieldName column matches any entry of values,
                            // ordered by the entity's sort-code column. This overload takes no
                            // sort argument, so that order is fixed. Example: fieldName "Code"
                            // with values {"A","B"} selects the rows whose Code is A or B.
                            returnDT = manager.GetDataTable(fieldName, values, cardBiaoXianEntity.FieldSortCode);
                            // The name is set again after the query because a DataTable without a
                            // name cannot be serialized, and WCF serializes this result to reach
                            // the client. Resetting it also keeps the name the same whatever the
                            // manager returned.
                            returnDT.TableName = cardBiaoXianEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The exception is written through the user-centre helper before being
                            // rethrown to the outer handler.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Rethrowing sends the error to the outer catch, so the method never
                            // returns a partial table.
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on both success
                            // and failure, always before the outer connection closes.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Besides failures opening or writing to the user-centre database, this catch
                    // also receives what the inner block rethrows.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // Rethrown to the WCF caller. The class's ServiceBehavior lets exception
                    // details travel in the fault.
                    throw ex;
                }
                finally
                {
                    // The user-centre connection closes last, so it stays usable for the inner
                    // block's exception logging.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Reached only when both blocks completed without error. A rethrown exception skips
            // both EndDebug and this return.
            return returnDT;
        }

        #endregion
        #region GetDataTable(取数据集) 返回值:DataTable

        /// <summary>
        /// 按查询条件获取数据集
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回的列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>实体DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the entity's sort-code column, so callers may
            // omit ordering. Any non-empty text is passed on unchanged. Example: sort "" becomes
            // FieldSortCode, while "Id DESC" is used as given.
            if (string.IsNullOrEmpty(sort))
            {
                // The default is assigned back to the parameter, so the manager always receives a
                // non-empty sort.
                sort = cardBiaoXianEntity.FieldSortCode;
            }
            // Starts as an empty table named after the entity and is overwritten by the query
            // result.
            DataTable returnDT = new DataTable(cardBiaoXianEntity.TableName);
            // The user-centre helper is obtained by database type first; opening it comes later
            // inside the try.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be open before the audit entry below, which writes through it.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The audit label differs from the other GetDataTable overloads, so the log
                    // shows which overload served the call.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    // The business helper lives only inside this using, so it is disposed before
                    // the user-centre helper.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the actual data read.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager bound to the business connection for this call only; it is
                            // not kept between calls.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // selectField and whereSql are handed to the manager as raw text. Null
                            // values, the defaults, are passed on unchanged, and the sort has
                            // already been defaulted.
                            returnDT = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed so the serialized table always carries the entity's name.
                            returnDT.TableName = cardBiaoXianEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logs through the user-centre helper, which is still open at this
                            // point.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Released whether the query succeeded or threw.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also catches what the inner block rethrew.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed after the business helper, keeping logging available to the inner
                    // catch.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // EndDebug has paired with the earlier StartDebug value to time the call.
            return returnDT;
        }

        #endregion
        #region GetDataTable(取数据集) 返回值:DataTable

        /// <summary>
        /// 按查询条件获取数据集
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="selectField">返回的列</param>
        /// <param name="sort">排序</param>
        /// <returns>实体DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the whereSql overload: an empty or null sort becomes the sort-code
            // column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = cardBiaoXianEntity.FieldSortCode;
            }
            // Placeholder table, replaced on success.
            DataTable returnDT = new DataTable(cardBiaoXianEntity.TableName);
            // User-centre helper for auditing and exception logging.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Audit entry for this key/value overload, written before the query.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    // Business helper nested inside, so its lifetime ends first.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened just before the manager needs it.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // The key/value list is the filter. The manager call takes selectField
                            // first, then parameters, then sort, which differs from this method's
                            // own parameter order.
                            returnDT = manager.GetDataTable(selectField, parameters, sort);
                            // Ensures the returned table is named and serializable.
                            returnDT.TableName = cardBiaoXianEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown to the outer handler.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released in every case.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches outer failures and rethrown inner ones alike.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Last connection to close.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Only reached on success.
            return returnDT;
        }

        #endregion
        #region GetDataTableByPage(取分页数据集)   返回值:DataTable

        /// <summary>
        /// 按查询条件分页获取数据集(返回实体DataTable)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">输出：记录数</param>
        /// <param name="selectField">选择列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Placeholder table, replaced by the paged result.
            DataTable returnDT = new DataTable(cardBiaoXianEntity.TableName);
            // User-centre helper, used only for the audit entry and error logging here.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit write that depends on it.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Paging has its own audit label, separate from the plain reads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    // Business helper for the paged query.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The paged query runs on this connection.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly with the
                            // entity's table name and its Id column as key. sort gets no fallback
                            // here, unlike the GetDataTable overloads. This call assigns
                            // recordCount, and every other path throws, so the out parameter is
                            // always set when the method returns.
                            returnDT = DbLogic.GetDataTableByPage(dbHelper_Business, out recordCount, cardBiaoXianEntity.TableName, cardBiaoXianEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The name is applied again after the query so the table serializes
                            // with the entity's name.
                            returnDT.TableName = cardBiaoXianEntity.TableName;
                        }

                        catch (Exception ex)
                        {
                            // Failures from the paged query are logged through the user-centre
                            // helper.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed before leaving the nested block.
                            dbHelper_Business.Close();
                        }
                    }
                }

                catch (Exception ex)
                {
                    // Outer handler for connection, audit and rethrown errors.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-centre connection closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the current page; the total count travels in recordCount.
            return returnDT;
        }

        #endregion
        #region GetEntity(取实体) 返回值:归档Model(实体层)

        /// <summary>
        /// 获取归档实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>归档Model(实体层)</returns>
        public cardBiaoXianEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null unless the manager returns an entity. Whatever the manager yields for an
            // unknown id is passed straight back.
            cardBiaoXianEntity returnEntity = null;
            // User-centre helper for audit and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first, so the audit entry has a connection.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The lookup is audited before it runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    // Business helper where the entity is read.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened inside the inner try so failures are logged.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager for this call only.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // Primary-key lookup through the manager's GetEntity.
                            returnEntity = manager.GetEntity(id);
                        }

                        catch (Exception ex)
                        {
                            // Logs through the still-open user-centre helper.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released on both paths.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler, which also sees rethrown inner errors.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-centre connection closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // May be null, depending on what the manager returned.
            return returnEntity;
        }
        #region GetEntityByCode(取实体) 返回值:归档Model(实体层)

        /// <summary>
        /// 获取归档实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>归档Model(实体层)</returns>
        public cardBiaoXianEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Null until the manager returns an entity for the code.
            cardBiaoXianEntity returnEntity = null;
            // User-centre helper for audit and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit write.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Audited before the lookup, so failed lookups are also recorded.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    // Business helper for the read.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the code lookup.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager bound to the business connection.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // Looks up by the code column instead of the key. The service adds no
                            // check on how many rows share a code.
                            returnEntity = manager.GetEntityByCode(code);
                        }

                        catch (Exception ex)
                        {
                            // Logged through the user-centre helper.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business helper closed before the outer one.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler for all failures of this call.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            // EndDebug receives the value StartDebug returned, so the two bracket the whole call.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //方法结束

            return returnEntity;
        }

        #endregion
        #endregion

        #region GetIdByCode(根据 Code 获取 Id) 返回值:String （归档 Id ）
        /// <summary>
        /// 返回 Id 值
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="code">code</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Null until the lookup returns a value.
            string returnStr = null;
            // User-centre helper for audit and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit write.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Audit entry written before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    // Business helper for the lookup.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection used by the manager.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager for this call only.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // Reads one column through GetProperty, with Code = code as the
                            // condition and Id as the column returned. Example: code "C01" yields,
                            // as a string, the Id stored on the row whose Code is C01.
                            returnStr = manager.GetProperty(new KeyValuePair<string, object>(cardBiaoXianEntity.FieldCode, code), cardBiaoXianEntity.FieldId);
                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-centre connection closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns whatever string GetProperty produced, possibly null.
            return returnStr;
        }

        #endregion
        #region GetNameByCode(从 Code 获取 Name) 返回值:Name
        /// <summary>
        /// 返回 Name
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="code">code</param>
        /// <returns>string</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Null until the lookup returns a value.
            string returnStr = null;
            // User-centre helper for audit and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit write.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Audit written before the business read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    // Business helper for the lookup.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection used by the manager.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager for this call only.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // Same lookup shape as GetIdByCode, but the column returned is the
                            // name instead of the key.
                            returnStr = manager.GetProperty(new KeyValuePair<string, object>(cardBiaoXianEntity.FieldCode, code), cardBiaoXianEntity.FieldName);
                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The name found, or whatever GetProperty returned for no match.
            return returnStr;
        }

        #endregion
        #region GetNameById(从 Id 获取 Name) 返回值:Name
        /// <summary>
        /// 返回 Name
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="Id">Id</param>
        /// <returns>string</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Null until the lookup returns a value.
            string returnStr = null;
            // User-centre helper for audit and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit write.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Audit written before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    // Business helper for the lookup.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection used by the manager.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager for this call only.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // Filters on the Id column and returns the name column. Id is passed
                            // exactly as given, without trimming or conversion.
                            returnStr = manager.GetProperty(new KeyValuePair<string, object>(cardBiaoXianEntity.FieldId, Id), cardBiaoXianEntity.FieldName);
                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The name, or whatever GetProperty returned when nothing matched.
            return returnStr;
        }

        #endregion

        #region GetProperty(取实体属性) 返回值:String
        /// <summary>
        /// 获取实体属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">获取列</param>
        /// <returns>数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Null until the lookup returns a value.
            string returnStr = null;
            // User-centre helper for audit and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit write.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Audited with this overload's own label.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    // Business helper for the read.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection used by the manager.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager for this call only.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // The condition is fixed to the Id column, but targetField is any
                            // column name the caller supplies. Example: id "5" with targetField
                            // "Name" returns that row's Name.
                            returnStr = manager.GetProperty(new KeyValuePair<string, object>(cardBiaoXianEntity.FieldId, id), targetField);
                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Single column value as a string.
            return returnStr;
        }
        #region GetProperty(取实体属性) 返回值:String
        /// <summary>
        /// 获取实体属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">获取列</param>
        /// <returns>数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // The log line above has already called parameter.Value.ToString(), so a null Value
            // throws NullReferenceException before any connection opens.
            string returnStr = null;
            // User-centre helper for audit and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit write.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Audit label for the single-pair overload.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    // Business helper for the read.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection used by the manager.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager for this call only.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // The caller chooses both the condition column and the column
                            // returned.
                            returnStr = manager.GetProperty(parameter, targetField);
                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Single column value as a string.
            return returnStr;
        }
        #region GetProperty(取实体属性) 返回值:String
        /// <summary>
        /// 获取实体属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">获取列</param>
        /// <returns>数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            // Null until the lookup returns a value.
            string returnStr = null;
            // User-centre helper for audit and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit write.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Audit label for the multi-pair overload.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    // Business helper for the read.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection used by the manager.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager for this call only.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // The whole list of pairs forms the condition, and the manager's
                            // GetProperty yields a single string for targetField.
                            returnStr = manager.GetProperty(parameters, targetField);
                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Single column value as a string.
            return returnStr;
        }

        #endregion
        #endregion
        #endregion
        #endregion

        #region 内部设置方法
        #region SetProperty(设置属性)   返回值:int
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">列表</param>
        /// <returns>int</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the manager reports updated rows.
            int returnValue = 0;
            // User-centre helper, used here only after the update for the audit entry and for
            // error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written before the change. It is added only once
                    // SetProperty returns, so a failed update leaves only the exception log.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Business helper where the update runs, with no transaction around it.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the update.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager for this call only.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // The update log is built before the write, so any values it reads
                            // from the row are the ones before the change.
                            string updateLog = manager.GetUpdateLog(id, parameters);//更新日志
                            // Applies every pair in parameters to the row with this id and returns
                            // the manager's count.
                            returnValue = manager.SetProperty(id, parameters);
                            // The audit text combines the id with the change description prepared
                            // before the write.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Rows affected, as reported by the manager.
            return returnValue;
        }
        #endregion
        #region SetProperty(设置属性)   返回值:int
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">更新条件</param>
        /// <param name="parameters">更新数据</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Stays 0 unless an update succeeds.
            int returnValue = 0;
            // User-centre helper for the closing audit entry and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so logging works in both catches.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Business helper for the lookup and the update.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for lookup and update alike.
                            dbHelper_Business.Open(this.BusinessDbConnection);

                            // One manager serves both the lookup and the update.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // The single condition is first resolved to one Id through
                            // GetProperty, and the update and its log then work by that Id instead
                            // of by the condition.
                            string id = manager.GetProperty(whereParameter, cardBiaoXianEntity.FieldId);
                            // The change text is built before the write, while the row still has
                            // its old values.
                            string updateLog = manager.GetUpdateLog(id, parameters);//更新日志
                            // Updates by the resolved Id, not by the original condition.
                            returnValue = manager.SetProperty(id, parameters);
                            // Audit entry after a successful update, naming the resolved Id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Rows affected for the resolved Id.
            return returnValue;
        }
        #endregion
        #region SetProperty(设置属性)   返回值:int
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">更新条件</param>
        /// <param name="parameters">更新数据</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the counts across all matching rows.
            int returnValue = 0;
            // User-centre helper for per-row audit entries and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the loop writes audit entries through it.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Business helper for lookup and updates.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection; no transaction is begun on it in this overload.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // One manager for the lookup and every update.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // Every Id matching whereParameters is collected first, and the rows
                            // are then updated one by one by Id.
                            string[] ids = manager.GetProperties(whereParameters, cardBiaoXianEntity.FieldId);
                            // No transaction is opened here, so each update stands on its own: if
                            // one fails, rows updated earlier in the loop stay changed.
                            foreach (string id in ids)
                            {
                                // Change text built per row before that row is written.
                                string updateLog = manager.GetUpdateLog(id, parameters);//更新日志
                                // Sums the per-row counts. Example: three matching Ids that each
                                // update one row give 3, and no matches give 0.
                                returnValue += manager.SetProperty(id, parameters);
                                // One audit entry per updated Id.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown; updates that already ran are not
                            // undone.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Total rows affected across all Ids.
            return returnValue;
        }
        #region SetProperty(设置属性)   返回值:int
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">name</param>
        /// <param name="values">values</param>
        /// <param name="parameter">更新数据</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // Accumulates counts across the matched Ids.
            int returnValue = 0;
            // User-centre helper for audit entries and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the loop writes audit entries.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Business helper holding the transaction.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The connection must be open before a transaction can begin on it.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Unlike the list-condition overload, the lookup and all updates share
                            // one business transaction that is committed only after the last row.
                            dbHelper_Business.BeginTransaction();
                            // Manager created after the transaction starts, on the same helper.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // name is a column and values the accepted values for it; the Id of
                            // each matching row is collected. Example: name "Code" with values
                            // {"A","B"} gathers the Ids of rows coded A or B.
                            string[] ids = manager.GetProperties(name, values, cardBiaoXianEntity.FieldId);
                            // Each Id receives the same single-pair update.
                            foreach (string id in ids)
                            {
                                // Change text for this Id, built before its write.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // Adds this Id's count to the running total.
                                returnValue += manager.SetProperty(id, parameter);
                                // Audit rows go through the user-centre helper, outside the
                                // business transaction, so a rollback does not remove entries
                                // already written for earlier Ids.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit happens only after every Id has been updated.
                            dbHelper_Business.CommitTransaction();
                        }

                        catch (Exception ex)
                        {
                            // The rollback undoes every update this call made; the exception is
                            // then logged and rethrown.
                            dbHelper_Business.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released after commit or rollback.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Total rows affected once the transaction committed.
            return returnValue;
        }

        #endregion
        #region SetProperty(设置属性)   返回值:int
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">name</param>
        /// <param name="values">values</param>
        /// <param name="parameters">更新数据</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates counts across all Ids.
            int returnValue = 0;
            // User-centre helper for audit entries and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the loop writes audit entries.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Business helper holding the transaction.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the transaction begins.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // The Id lookup, or conversion, and all updates run in one
                            // transaction.
                            dbHelper_Business.BeginTransaction();
                            // Manager on the transactional helper.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // Filled by one branch below. In the Id branch each value is converted
                            // with ToString and a null value stays null. Example: name "ID" with
                            // values {5, "7"} gives Ids {"5","7"}.
                            string[] ids = null;
                            // The comparison lowercases name, so "Id", "ID" and "id" all mean the
                            // values already are Ids and the lookup is skipped; any other name is
                            // searched as a column. A null name throws here, inside the try, and
                            // the transaction is rolled back.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, cardBiaoXianEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Every Id, converted or looked up, gets the full list of pairs.
                            foreach (string id in ids)
                            {
                                // Change text built before this Id's write.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Adds this Id's count to the total.
                                returnValue += manager.SetProperty(id, parameters);
                                // Audit entries are written outside the business transaction and
                                // survive a rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after the whole loop succeeds.
                            dbHelper_Business.CommitTransaction();
                        }

                        catch (Exception ex)
                        {
                            // The rollback reverts all updates from this call before the error is
                            // logged and rethrown.
                            dbHelper_Business.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Total rows affected.
            return returnValue;
        }

        #endregion
        #region SetBatchProperties(批量设置实体属性)	100 返回值:int
        /// <summary>
        /// 批量设置实体属性
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="ids">集合</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新值集合</param>
        /// <returns>int</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            // Accumulates counts across the Id/value pairs.
            int returnValue = 0;
            // User-centre helper for the start marker, per-row audit entries and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the start marker is written.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // A start marker is audited before any validation or update; per-row entries
                    // follow inside the loop.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    // Business helper for the batched updates.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the updates.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager created before the length check.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // ids and updateValues are parallel arrays: the i-th value goes to the
                            // i-th Id, so their lengths must match. A mismatch throws before any
                            // row is touched and before the transaction begins.
                            if (!ids.Length.Equals(updateValues.Length))
                            {
                                // Error raised for mismatched lengths.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                // Logged here first, and then again by each catch it passes
                                // through on its way out.
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction starts only after the length check has passed.
                            dbHelper_Business.BeginTransaction();
                            // Position in updateValues, kept in step with the current Id.
                            int i = 0;
                            // Walks the Ids in array order.
                            foreach (string id in ids)
                            {
                                // Change text for one field on one row. Example: ids {"a","b"},
                                // updateField "State", updateValues {"1","0"} sets State to 1 on a
                                // and 0 on b.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Writes one field per row and adds its count to the total.
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // One audit entry per updated Id.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Advances the position together with the loop over ids.
                                i++;
                            }
                            // Committed after every pair has been written.
                            dbHelper_Business.CommitTransaction();
                        }

                        catch (Exception ex)
                        {
                            // The rollback reverts every field written in this call.
                            dbHelper_Business.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Total rows affected.
            return returnValue;
        }
        /// <summary>
        /// SetBatchPropertiesByCode(批量设置实体属性)	100 返回值:int
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="codes">编号集合</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新值集合</param>
        /// <returns>int</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            // Accumulates counts across codes.
            int returnValue = 0;
            // User-centre helper for per-code audit entries and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the loop writes audit entries.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Business helper for the transaction.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the updates.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager on the business helper.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // The transaction spans the update for every code.
                            dbHelper_Business.BeginTransaction();
                            // There is no length check: updateValues must be at least as long as
                            // codes, or indexing throws IndexOutOfRangeException inside the try
                            // and the transaction rolls back. Extra values are ignored.
                            int i = 0;
                            // Codes are processed in array order, each paired with the value at
                            // the same position.
                            foreach (string code in codes)
                            {
                                // Matches rows by the code column and sets one field to its paired
                                // value. No update log is built first, and the manager applies the
                                // code condition itself.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(cardBiaoXianEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text is built from the code, the field name and the
                                // new value instead of an update log.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Keeps the value index in step with the code.
                                i++;
                            }
                            // Committed after every code has been handled.
                            dbHelper_Business.CommitTransaction();
                        }

                        catch (Exception ex)
                        {
                            // The rollback reverts all code-based updates of this call.
                            dbHelper_Business.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Total rows affected across all codes.
            return returnValue;
        }
        #endregion
        #endregion
        #region GetProperties(取实体属性集合)  返回值:string[]
        /// <summary>
        /// 获取实体属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">返回列</param>
        /// <returns>返回列的值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Null until the manager returns an array.
            string[] returnValue = null;
            // User-centre helper for audit and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit write.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Audited before the lookup runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    // Business helper for the read.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection used by the manager.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager for this call only.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // Returns targetField values for the rows whose fieldName matches the
                            // given values, one string per result.
                            returnValue = manager.GetProperties(fieldName, values, targetField);
                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The values exactly as the manager returned them.
            return returnValue;
        }
        #region GetProperties(取实体属性集合)  返回值:string[]
        /// <summary>
        /// 获取实体属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">返回列</param>
        /// <returns>返回列的值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Null until the manager returns an array.
            string[] returnValue = null;
            // User-centre helper for audit and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit write.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Audit label for the key/value overload.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    // Business helper for the read.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection used by the manager.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager for this call only.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // The list of pairs forms the condition, and the targetField values of
                            // the matching rows come back as strings.
                            returnValue = manager.GetProperties(whereParameters, targetField);
                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Array as returned by the manager.
            return returnValue;
        }
        #endregion
        #endregion
        #region Add-Update(新增-修改) 100:返回值:String/int

        #region 置Add(新增对象) 100 返回值:String

        /// <summary>
        /// 归档实体新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">数据实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>Id</returns>
        public string Add(BaseUserInfo userInfo, cardBiaoXianEntity entity, out string statusCode, out string statusMessage)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            // Empty until AddEntity returns the new key.
            string returnValue = string.Empty;
            // statusCode is cleared at the start. statusMessage is assigned only after a
            // successful add, which the compiler accepts because every failure path rethrows.
            statusCode = string.Empty;
            // User-centre helper for the audit entry and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so a failed add can still be logged.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Business helper for the insert.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The insert runs on this connection, with no transaction.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager for this call only.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // The new key is whatever AddEntity returns.
                            returnValue = manager.AddEntity(entity);
                            // OKAdd is set only after AddEntity has returned.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The text for the status code comes from the manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Audited after the insert, with the new Id, so failed inserts leave
                            // only the exception log.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }

                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Key of the inserted entity.
            return returnValue;
        }

        #endregion
        #region Update(修改对象) 100 返回值:int

        /// <summary>
        /// 归档实体修改
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">数据实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, cardBiaoXianEntity entity, out string statusCode, out string statusMessage)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            // Stays 0 unless UpdateEntity reports rows.
            int returnValue = 0;
            // statusCode starts empty and is set only on success.
            statusCode = string.Empty;
            // Holds the change description for the audit entry.
            string updateLog = string.Empty;
            // User-centre helper for the audit entry and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business work.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Business helper for the update.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The update runs on this connection, with no transaction.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager for this call only.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // Change text built from the incoming entity before the write, so
                            // anything it reads from the stored row is still the old state.
                            updateLog = manager.GetUpdateLog(entity);//更新日志
                            // Writes the entity and returns the affected-row count.
                            returnValue = manager.UpdateEntity(entity);
                            // OKUpdate is set only after the write returned.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // The text for the status code comes from the manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry, written after the update, names the entity's Id and
                            // the prepared change text.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Rows affected by the update.
            return returnValue;
        }


        #endregion
        #endregion

        #region SetDeleted(置删除状态)   返回值:int

        /// <summary>
        ///  置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">id</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // Stays 0 unless rows are marked.
            int returnValue = 0;
            // User-centre helper for the audit entry and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit write.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Audited before the change, so the attempt is recorded even when it fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    // Business helper for the change.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection; no transaction is used.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager for this call only.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // Passes false as the second argument, the same value every flagged
                            // SetDeleted call in this class uses.
                            returnValue = manager.SetDeleted(id, false);
                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Rows affected, as the manager reports.
            return returnValue;
        }
        #endregion
        #region SetDeleted(置删除状态)   返回值:int

        /// <summary>
        ///  置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            // parameter.Value.ToString() in the log line above, and again in the audit text,
            // throws on a null Value.
            int returnValue = 0;
            // User-centre helper for the audit entry and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit write.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Audit entry records the condition before the change.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    // Business helper for the change.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection; no transaction is used.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager for this call only.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // The manager's single-pair SetDeleted is called without a flag.
                            returnValue = manager.SetDeleted(parameter);
                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Rows affected by the condition.
            return returnValue;
        }
        #region SetDeleted(置删除状态)   返回值:int
        /// <summary>
        ///  置删除状态(多条件)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">多个属性</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless rows are marked.
            int returnValue = 0;
            // User-centre helper for the audit entry and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit write.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The full parameter list goes into the audit text before the change.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    // Business helper for the change.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection; no transaction is used.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager for this call only.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // All pairs go to the manager as the condition, with false as the
                            // flag.
                            returnValue = manager.SetDeleted(parameters, false);
                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Rows affected.
            return returnValue;
        }
        #region SetDeletedByCode(置删除状态)   返回值:int
        /// <summary>
        ///  置删除状态(根据编号)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            // Stays 0 unless rows are marked.
            int returnValue = 0;
            // User-centre helper for the audit entry and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before business work so errors can be logged.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Business helper for the change.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection; no transaction is used.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager for this call only.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // Uses the single-pair SetDeleted with the code column as the
                            // condition.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>(cardBiaoXianEntity.FieldCode, code));
                            // Unlike the other SetDeleted overloads, the audit entry comes after
                            // the change, so only successful calls are recorded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }

                        catch (Exception ex)
                        {
                            // Errors logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Rows affected for the code.
            return returnValue;
        }

        #endregion
        #endregion
        #endregion
        #endregion

        #region 批量方法
        #region BatchAdd(批量新增数据)	返回值:string
        /// <summary>
        /// 批量新增数据
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="entities">集合实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>最后新增的 Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, cardBiaoXianEntity[] entities, out string statusCode, out string statusMessage)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            // Holds the Id of the latest added entity. With an empty array it stays empty, and the
            // method still reports OKAdd and commits.
            string returnValue = string.Empty;
            // statusCode starts empty and is set after the loop.
            statusCode = string.Empty;
            // User-centre helper for per-entity audit entries and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the loop writes audit entries.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Business helper holding the transaction.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the transaction begins.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // All inserts share one transaction, so a failure on any entity rolls
                            // back the ones before it.
                            dbHelper_Business.BeginTransaction();
                            // Manager on the transactional helper.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // Entities are inserted in array order.
                            foreach (cardBiaoXianEntity entity in entities)
                            {
                                // Overwritten on each pass, so only the last Id remains. Example:
                                // three entities given new Ids "10", "11", "12" return "12".
                                returnValue = manager.AddEntity(entity);
                                // Audit entries go outside the business transaction and remain
                                // after a rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // Status is set before the commit; if the commit throws, the catch
                            // rethrows and the caller never receives it.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits every insert at once.
                            dbHelper_Business.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback removes every insert made in this call.
                            dbHelper_Business.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }

                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }

                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Id of the last entity inserted.
            return returnValue;
        }
        #endregion

        #region BatchUpdate(批量修改数据)	返回值:int
        /// <summary>
        /// 批量修改数据
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="entities">集合实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>int</returns>
        public int BatchUpdate(BaseUserInfo userInfo, cardBiaoXianEntity[] entities, out string statusCode, out string statusMessage)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            // Sums affected rows across all entities.
            int returnValue = 0;
            // statusCode starts empty and is set after the loop.
            statusCode = string.Empty;
            // Reused per entity, holding only the current entity's change text.
            string updateLog = string.Empty;
            // User-centre helper for per-entity audit entries and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the loop writes audit entries.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Business helper holding the transaction.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the transaction begins.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Every update shares one transaction, all-or-nothing.
                            dbHelper_Business.BeginTransaction();
                            // Manager on the transactional helper.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // Entities are updated in array order.
                            foreach (cardBiaoXianEntity entity in entities)
                            {
                                // Change text for this entity, built before its write.
                                updateLog = manager.GetUpdateLog(entity);//更新日志
                                // Counts add up across entities. Example: four entities each
                                // updating one row give 4.
                                returnValue += manager.UpdateEntity(entity);
                                // One audit entry per entity, outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // OKUpdate is set after all updates, before the commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // The text for the status code comes from the manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits every update at once.
                            dbHelper_Business.CommitTransaction();
                        }

                        catch (Exception ex)
                        {
                            // The rollback reverts all updates of this call.
                            dbHelper_Business.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Total rows affected.
            return returnValue;
        }

        #endregion

        #region BatchSetDelete(批量设置删除标志)	103	返回值:int
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="ids">集合</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            // Stays 0 unless rows are marked.
            int returnValue = 0;
            // User-centre helper for the audit entry and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit write.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry lists every requested Id before the change.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    // Business helper holding the transaction.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the transaction begins.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // Manager created before the transaction starts, on the same helper.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // The transaction wraps a single manager call that handles the whole
                            // Id array.
                            dbHelper_Business.BeginTransaction();
                            // All Ids are passed at once, with false as the flag.
                            returnValue = manager.SetDeleted(ids, false);
                            // Commits the change for all Ids.
                            dbHelper_Business.CommitTransaction();
                        }

                        catch (Exception ex)
                        {
                            // The rollback reverts the whole batch.
                            dbHelper_Business.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Rows affected across all Ids.
            return returnValue;
        }
        #region BatchSetDeleteByCodes(批量设置删除标志)	103	返回值:int
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="codes">编号集合</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            //方法开始
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //输出参数初始化
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
            // Stays 0 unless rows are marked.
            int returnValue = 0;
            // Filled by the code-to-Id lookup below.
            string[] ids = null;
            // User-centre helper for the audit entry and error logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before business work so errors can be logged.
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Business helper for the lookup and the transaction.
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for both steps.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // One manager serves both the lookup and the change.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);//实例化业务类
                            // Codes are translated to Ids before the transaction begins, so only
                            // the marking itself is inside the transaction.
                            ids = manager.GetProperties(cardBiaoXianEntity.FieldCode, codes, cardBiaoXianEntity.FieldId);
                            // The transaction starts after the lookup.
                            dbHelper_Business.BeginTransaction();
                            // Marks every resolved Id in one call, with false as the flag.
                            returnValue = manager.SetDeleted(ids, false);
                            // Commits the marking.
                            dbHelper_Business.CommitTransaction();
                            // Written after the commit; the audit text lists the resolved Ids, not
                            // the codes.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // The rollback reverts the marking.
                            dbHelper_Business.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //方法结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Rows affected across the resolved Ids.
            return returnValue;
        }
        #endregion
        #endregion

        /// <summary> 
        /// 批量保存实体 
        /// </summary> 
        /// <param name="userInfo">用户信息</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="cardBiaoXianEntityLst">实体集合</param>
        /// <param name="statusMessage">状态信息</param> 
        /// <returns>影响行数</returns> 
        public int BatchUpdate(DotNet.Utilities.BaseUserInfo userInfo, List<cardBiaoXianEntity> cardBiaoXianEntityLst, out String statusCode, out String statusMessage)
        {
            // Assigned, not added, on each update, so it holds the count from the last
            // UpdateEntity call only. Entities sent to Add leave it unchanged, and an all-new list
            // returns 0. Example: two updates returning 1 each plus one add give 1.
            int result = 0;
            // statusCode starts empty and is set after the loop.
            statusCode = String.Empty;
            // User-centre helper; this overload writes no audit, debug or exception entries
            // through it.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper_Business = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the transaction begins.
                            dbHelper_Business.Open(this.BusinessDbConnection);
                            // One transaction covers every insert and update in the list.
                            dbHelper_Business.BeginTransaction();
                            // Manager on the transactional helper.
                            cardBiaoXianManager manager = new cardBiaoXianManager(dbHelper_Business, userInfo);
                            // The list is processed in order.
                            foreach (cardBiaoXianEntity entity in cardBiaoXianEntityLst)
                            {
                                // A null Id marks an entity as new and sends it to the manager's
                                // Add; any other Id, even an empty string, is updated as an
                                // existing row.
                                if (entity.Id != null) result = manager.UpdateEntity(entity);
                                else manager.Add(entity);
                            }
                            // Reports OKUpdate even when every entity was added.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // The text for the status code comes from the manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits all inserts and updates together.
                            dbHelper_Business.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back and rethrows without LogException, so failures here show
                            // up only to the caller.
                            dbHelper_Business.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper_Business.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Rethrows without logging as well.
                    throw ex;
                }
                finally
                {
                    // User-centre connection closed last.
                    dbHelper.Close();
                }
            }
            // Count from the last update in the list, or 0.
            return result;
        }
        #endregion
    }
}
