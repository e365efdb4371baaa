/*
 * Exposes query, update, delete and add operations over one record table, TicketZLYHRecordEntity,
 * as a WCF service that is also a MarshalByRefObject. Its ServiceBehavior sends exception details
 * to clients in faults. Each call opens two database helpers: a user-center helper that carries
 * the operation log and exception log, and a business helper that holds a freshly built
 * TicketZLYHRecordManager which does the data work. Nested using, try and finally blocks close the
 * business helper first and the user-center helper last, and every catch logs and rethrows.
 * StartDebug and EndDebug bracket each call, and the multi-row writers wrap their business work in
 * a transaction. Calls share no state apart from the three fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 票证优礼换取电子钱包启用记录
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]

    public class TicketZLYHRecordService : MarshalByRefObject, ITicketZLYHRecordService, ITicketZLYHRecordServiceAuto
    {
        #region 属性

        /// <summary>
        /// Service label passed as the module name to every BaseLogManager.Instance.Add call below
        /// and embedded in most LogUtil messages, so renaming it changes the label under which this
        /// service's calls are recorded.
        /// </summary>
        private string serviceName = "TicketZLYHRecord";
        /// <summary>
        /// Read from BaseSystemInfo once per instance, because readonly field initializers run at
        /// construction; a later change to BaseSystemInfo reaches only instances created
        /// afterwards. Each method opens a fresh helper with this string rather than keeping a
        /// connection.
        /// </summary>
        readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Business-side counterpart of the user-center string, paired with
        /// BaseSystemInfo.BusinessDbType when each method creates its second helper.
        /// </summary>
        readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #endregion

        #region IEnumerable<T> GetX...

        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段名 如 Id</param>
        /// <param name="values">条件值数组</param>
        /// <returns>返回获取的数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The value returned here is handed back to EndDebug at the end. EndDebug sits after
            // the using block and every catch rethrows, so it only runs for calls that succeed.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo is dereferenced for RealName, so a null userInfo fails here before any
            // helper is created. A null values array makes string.Join throw ArgumentNullException
            // at the same point.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Placeholder table: it is replaced by the manager's result on success, and on failure
            // it is never returned because the exception propagates instead.
            DataTable dt = new DataTable(TicketZLYHRecordEntity.TableName);
            // The user-center helper is opened first and stays open for the whole call, so both
            // the operation log and any exception log can go through it even when the failure
            // comes from the business database.
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // In the read methods the operation log is added before the query runs, so an
                    // entry exists even if the query later fails.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business database has its own type and connection setting, separate from
                    // the user center; the manager only ever receives this helper.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            // A new manager is built per call over the open business helper and
                            // the caller's userInfo, and it does not outlive the method.
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // Matches fieldName against each entry of values and always sorts by
                            // FieldSortCode; unlike overloads 02 and 03, the caller cannot choose
                            // the order.
                            dt = ticketZLYHRecordManager.GetDataTable(fieldName, values, TicketZLYHRecordEntity.FieldSortCode);
                            // The name is reset after the call so the returned table always
                            // carries the entity table name, whatever the manager set. A DataTable
                            // without a name cannot be serialized, which matters because results
                            // leave through a WCF contract.
                            dt.TableName = TicketZLYHRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Failures from the business block are logged through the still-open
                            // user-center helper and rethrown. The rethrow then reaches the outer
                            // catch, which logs the same exception again.
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and failure alike, before the using block disposes
                            // the helper.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures of the user-center open or log call, as well as the
                    // exception rethrown by the inner catch.
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business helper, because the inner catch may still
                    // need it for exception logging.
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">自定义取得列DataTable</param>
        /// <param name="whereSql">自定义where语句</param>
        /// <param name="sort">排序</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The optional arguments are concatenated as they are, so null parts show up as empty
            // text in this log message.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode. For example, a call with all
            // defaults sends selectField null, whereSql null and sort FieldSortCode to the
            // manager.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketZLYHRecordEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(TicketZLYHRecordEntity.TableName);
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // selectField and whereSql are handed through unchanged, so the column
                            // list and filter text the caller supplies are exactly what the
                            // manager receives.
                            dt = ticketZLYHRecordManager.GetDataTable(selectField, whereSql, sort);
                            // Same renaming as in overload 01, needed because the manager's table
                            // replaces the named placeholder.
                            dt.TableName = TicketZLYHRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="selectField">自定义取得列</param>
        /// <param name="sort">排序</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString turns the condition list into text only for this log line; the
            // list itself reaches the manager untouched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as overload 02: a null or empty sort becomes FieldSortCode before the
            // manager call.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketZLYHRecordEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(TicketZLYHRecordEntity.TableName);
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // Conditions arrive as key and value pairs rather than SQL text. The
                            // manager takes its arguments in the order selectField, parameters,
                            // sort, which differs from this method's own parameter order.
                            dt = ticketZLYHRecordManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = TicketZLYHRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取分页数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录总数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">自定义取得列DataTable</param>
        /// <param name="whereSql">自定义where语句</param>
        /// <param name="group">分组统计</param>
        /// <returns>查询到的数据表DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex appears in this message; pageSize and group are not logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(TicketZLYHRecordEntity.TableName);
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            // Paging goes through DbLogic rather than the manager, with the table
                            // name and FieldId passed as the key column. sort is not defaulted
                            // here, so a null or empty sort reaches DbLogic as given. recordCount
                            // is assigned only by this call, and on failure the exception
                            // propagates before the caller can read it.
                            dt = DbLogic.GetDataTableByPage(dbBusiness, out recordCount, TicketZLYHRecordEntity.TableName, TicketZLYHRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dt.TableName = TicketZLYHRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>实体对象实例</returns>
        public TicketZLYHRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null unless the manager call completes; whatever GetEntity returns, including
            // null, is passed straight back.
            TicketZLYHRecordEntity entity = null;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // Looks up by Id only; no other column is tried when nothing matches.
                            entity = ticketZLYHRecordManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region 取得实体

        /// <summary>
        /// 根据 Code 取得实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">根据 Code</param>
        /// <returns>实体对象实例</returns>
        public TicketZLYHRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Same shape as GetEntity, but the manager is asked by the Code column instead of Id.
            TicketZLYHRecordEntity entity = null;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // Uses the manager's dedicated code lookup rather than the generic
                            // GetProperty path used by GetIdByCode below.
                            entity = ticketZLYHRecordManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        #endregion

        #region string GetIdByX...

        /// <summary>
        /// 根据 Code 取得 Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">根据编号 code</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Starts empty and is replaced by whatever GetProperty returns; a failure throws
            // instead of returning this empty value.
            string id = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // Reads FieldId from the row matched by FieldCode = code through the
                            // generic single-pair GetProperty. GetNameByCode uses the same path
                            // with a different target column.
                            id = ticketZLYHRecordManager.GetProperty(new KeyValuePair<string, object>(TicketZLYHRecordEntity.FieldCode, code), TicketZLYHRecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }

        /// <summary>
        /// 根据 Code 取得 Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">根据编号 code</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Same default as GetIdByCode: empty until the lookup returns.
            string name = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // Same lookup shape as GetIdByCode, but returns FieldName; the
                            // condition column stays FieldCode.
                            name = ticketZLYHRecordManager.GetProperty(new KeyValuePair<string, object>(TicketZLYHRecordEntity.FieldCode, code), TicketZLYHRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 根据 Id 取得 Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">根据 Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Same default as the other single-value lookups: empty until the manager returns.
            string name = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // Condition column FieldId and target FieldName, making this the
                            // Id-keyed counterpart of GetNameByCode.
                            name = ticketZLYHRecordManager.GetProperty(new KeyValuePair<string, object>(TicketZLYHRecordEntity.FieldId, Id), TicketZLYHRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 根据 Id 取值 targetField
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">根据 Id</param>
        /// <param name="targetField">targetField</param>
        /// <returns>返回根据 Id 取值 targetField</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Returned unchanged unless the manager call completes.
            string target = String.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // Wraps id into a FieldId condition and forwards targetField as the
                            // column name, so any column of the record table can be read by Id.
                            target = ticketZLYHRecordManager.GetProperty(new KeyValuePair<string, object>(TicketZLYHRecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return target;
        }

        /// <summary>
        /// 获取targetField的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">根据条件parameter</param>
        /// <param name="targetField">targetField</param>
        /// <returns>返回第一个匹配parameter的targetField</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called without a null check, so a null Value throws
            // NullReferenceException here before any helper opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string target = String.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // The single condition pair is passed through as it is; unlike
                            // overload 01, the caller picks the condition column.
                            target = ticketZLYHRecordManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return target;
        }

        /// <summary>
        /// 获取targetField的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数列表数组</param>
        /// <param name="targetField">targetField</param>
        /// <returns>返回第一个匹配parameters 的 targetField</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is converted to text for the log only; an empty list is logged as
            // whatever ParametersToString produces for it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string target = String.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // The condition list goes to the manager whole; how several pairs
                            // combine is decided inside the manager.
                            target = ticketZLYHRecordManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return target;
        }
        #endregion

        #region int SetX...

        /// <summary>
        /// 根据Id设置列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Write methods start at 0 and return the manager's affected-row count.
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, this write method adds its log entry only after the
                    // write, with the change description attached. A failed write therefore leaves
                    // only the exception log.
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // This overload begins no transaction; the single SetProperty call is
                            // its only business write.
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // The update log is built before SetProperty runs, so anything it
                            // reads from the stored row reflects the values before this update.
                            // Swapping the two lines would describe the row after the change.
                            string updateLog = ticketZLYHRecordManager.GetUpdateLog(id, parameters);
                            result = ticketZLYHRecordManager.SetProperty(id, parameters);
                            // Reached only when SetProperty returned without throwing; the entry
                            // records the id and the text built above.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件parameter</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition and the update list are rendered with ParametersToString, the
            // single-pair and list forms respectively.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // Resolves whereParameter to one Id value through GetProperty and then
                            // updates by that Id. Rows that match the condition under other Ids
                            // are not touched by this overload; overloads 03 to 05 use
                            // GetProperties when every match should be updated.
                            string id = ticketZLYHRecordManager.GetProperty(whereParameter, TicketZLYHRecordEntity.FieldId);
                            // The update log is built for the resolved Id before the write, the
                            // same ordering as overload 01.
                            string updateLog = ticketZLYHRecordManager.GetUpdateLog(id, parameters);
                            result = ticketZLYHRecordManager.SetProperty(id, parameters);
                            // The log entry names the resolved Id rather than the original
                            // condition.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数列表数组</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // This overload begins no transaction, so each per-id update stands on
                            // its own. If one throws, updates already made earlier in the loop are
                            // not undone by this method.
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // Collects every Id matching whereParameters and then updates them one
                            // at a time. When the lookup yields no ids, the loop is skipped and 0
                            // is returned.
                            string[] ids = ticketZLYHRecordManager.GetProperties(whereParameters, TicketZLYHRecordEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = ticketZLYHRecordManager.GetUpdateLog(id, parameters);
                                // Counts accumulate across rows; for example, three matching ids
                                // each reporting 1 give a result of 3.
                                result += ticketZLYHRecordManager.SetProperty(id, parameters);
                                // One log entry per id, each carrying that id's own update text.
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件字段名 如 Id</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameter">更新参数</param>
        /// <returns>受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over object[] calls ToString on each value for the log. A null values
            // array throws ArgumentNullException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            // The transaction begins right after the helper opens, so the id
                            // lookup and every update below share it. CommitTransaction is reached
                            // only after the whole loop succeeds.
                            dbBusiness.BeginTransaction();
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // values are matched against the column named name, and the Id of each
                            // matching row is collected.
                            string[] ids = ticketZLYHRecordManager.GetProperties(name, values, TicketZLYHRecordEntity.FieldId);
                            foreach (string id
                                in ids)
                            {
                                // GetUpdateLog receives the single pair here, the KeyValuePair
                                // overload, instead of a list.
                                string updateLog = ticketZLYHRecordManager.GetUpdateLog(id, parameter);
                                result += ticketZLYHRecordManager.SetProperty(id, parameter);
                                // Log entries go through dbUserCenter, on which no transaction is
                                // begun, so a later rollback on dbBusiness does not take them
                                // back.
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in the loop when any step fails; the
                            // failure is then logged and rethrown.
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件字段名 如 id</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameters">更新参数数组</param>
        /// <returns>受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Same log layout as overload 04, with the full update list rendered instead of a
            // single pair.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            // Begun before the optional id lookup, so the lookup and all updates
                            // below run in one transaction.
                            dbBusiness.BeginTransaction();
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            string[] ids = null;
                            // name is lower-cased before the comparison, so "Id", "ID" and "id"
                            // all skip the lookup. A null name throws NullReferenceException here,
                            // inside the try, which leads to rollback and rethrow.
                            if (name.ToLower() != "id")
                            {
                                // Any other column name triggers a lookup that turns the matching
                                // rows into their Ids.
                                ids = ticketZLYHRecordManager.GetProperties(name, values, TicketZLYHRecordEntity.FieldId);
                            }
                            else
                            {
                                // Id values are used directly: each element becomes its ToString
                                // text and null stays null. For example, values {5, "a7", null}
                                // give ids {"5", "a7", null}. Nothing checks that these Ids exist;
                                // each one just adds whatever count SetProperty returns for it.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }

                            foreach (string id
                                in ids)
                            {
                                string updateLog = ticketZLYHRecordManager.GetUpdateLog(id, parameters);
                                // The list overload of SetProperty applies all of parameters to
                                // each id.
                                result += ticketZLYHRecordManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback covers the id lookup and all updates, since both ran
                            // after BeginTransaction.
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Ids 值</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">列值数组</param>
        /// <returns>受影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log before their lengths are compared. A null ids or
            // updateValues therefore throws ArgumentNullException at this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // This batch method logs a start entry before any write, then one entry per
                    // updated id inside the loop.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. For example, ids {"a","b"} with updateValues {"x"} is
                            // rejected here before any update.
                            if (ids.Length != updateValues.Length)
                            {
                                // The mismatch exception is logged at once and then thrown into
                                // the catch below.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                                throw ex;
                            }
                            // The transaction starts only after the length check, so a mismatch
                            // writes nothing to the business database.
                            dbBusiness.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids: ids[0] gets
                            // updateValues[0], ids[1] gets updateValues[1], and so on.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Every id updates the same column, updateField, each with its own
                                // value; the log text is taken before the write.
                                var updateLog = ticketZLYHRecordManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Counts are summed over all ids; for example, two ids each
                                // affecting one row return 2.
                                result += ticketZLYHRecordManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                i++;
                            }

                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every per-id update already applied in this call before
                            // the failure is logged and rethrown.
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号列</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">列值数组</param>
        /// <returns>受影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in SetBatchProperties, null codes or updateValues make string.Join throw here
            // before any helper opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // The transaction starts right after the manager is created, and every
                            // per-code update below runs inside it.
                            dbBusiness.BeginTransaction();
                            // Pairs codes with updateValues by position like SetBatchProperties,
                            // but without a length check. A shorter updateValues makes
                            // updateValues[i] throw IndexOutOfRangeException inside the loop,
                            // which rolls back; values beyond codes.Length are ignored.
                            int i = 0;
                            foreach (string code
                                in codes)
                            {
                                // Updates through a FieldCode condition directly, without
                                // resolving Ids or calling GetUpdateLog. The log entry below
                                // therefore records the code, column and new value instead of an
                                // update log.
                                result += ticketZLYHRecordManager.SetProperty(

                                new KeyValuePair<string, object>(TicketZLYHRecordEntity.FieldCode, code),

                                new KeyValuePair<string, object>(updateField, updateValues[i]));

                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }

                            // Reached only when every code was processed; the per-code log entries
                            // were already written through the user-center helper.
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string[] GettX...

        /// <summary>
        /// 获取数据列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段名 如 Id</param>
        /// <param name="values">条件值数组</param>
        /// <param name="targetField">targetField</param>
        /// <returns>返回获取的数据数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Stays null unless the manager returns, and the array it returns is passed back
            // unchanged.
            string[] target = null;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // Read methods log before the query, so this entry exists even if the lookup
                    // fails.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // Matches fieldName against the values list and returns the
                            // targetField column of the matching rows.
                            target = ticketZLYHRecordManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return target;
        }

        /// <summary>
        /// 根据条件获取数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数列表数组</param>
        /// <param name="targetField">targetField</param>
        /// <returns>返回获取的数据数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Same null default as GetProperties01.
            string[] target = null;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // Condition pairs replace the single-field value list used by
                            // GetProperties01; the target column is chosen the same way.
                            target = ticketZLYHRecordManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return target;
        }
        #endregion

        #region string ...

        #region string Add(...) 添加
        /// <summary>
        /// 添加对象实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">对象实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, TicketZLYHRecordEntity entity, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Holds the key returned by AddEntity. A failure throws instead of returning this
            // empty value.
            string result = string.Empty;
            // statusCode is cleared up front, while statusMessage is assigned only on the success
            // path. On failure neither reaches the caller, because the exception propagates.
            statusCode = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // AddEntity's return value becomes the method result, the key of the
                            // new record.
                            result = ticketZLYHRecordManager.AddEntity(entity);
                            // Status is set only after AddEntity returns, so OKAdd never
                            // accompanies a failed insert; the message text for that code comes
                            // from the manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = ticketZLYHRecordManager.GetStateMessage(statusCode);
                            // Logged after the insert so the entry can include the new key.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int Update(...) 更新
        /// <summary>
        /// 更新一个对象实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">对象实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns>受影响的行数</returns>
        public int Update(BaseUserInfo userInfo, TicketZLYHRecordEntity entity, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Filled by GetUpdateLog and used only in the log entry.
            string changedPropertyNames = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // The change description is taken before UpdateEntity writes, so
                            // anything it compares against the stored row still sees the old
                            // values.
                            changedPropertyNames = ticketZLYHRecordManager.GetUpdateLog(entity);
                            result = ticketZLYHRecordManager.UpdateEntity(entity);
                            // OKUpdate is set whatever row count UpdateEntity returned, so a
                            // result of 0 still reports OKUpdate; the return value tells whether a
                            // row changed.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = ticketZLYHRecordManager.GetStateMessage(statusCode);
                            // The entry is keyed by entity.Id together with the change text
                            // gathered before the write.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id + "），" + changedPropertyNames);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 根据 Id 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">根据 Id 置</param>
        /// <returns>受影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // This entry is added before the business database is even opened, so it is
                    // recorded even when the deletion fails. SetDeletedByCode below logs only
                    // after success.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // Marks by id through the manager, and the affected-row count becomes
                            // the result.
                            result = ticketZLYHRecordManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件 parameter</param>
        /// <returns>受影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Value.ToString() runs without a null check in this log line and in the entry below,
            // so a null Value throws NullReferenceException before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString() + "");
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // Logged before the deletion, with the condition as text.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // The single condition is wrapped in a one-element array to reach the
                            // manager's array-of-pairs overload.
                            result = ticketZLYHRecordManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据多条件置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>受影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The list is rendered twice, here and in the entry below; both happen before any
            // business work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // Added before the deletion, like the other SetDeleted overloads except
                    // SetDeletedByCode.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // The list is passed as it is, while the single-pair overload above
                            // builds an array instead.
                            result = ticketZLYHRecordManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>受影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // Builds a FieldCode condition and uses the same array overload as the
                            // single-pair SetDeleted; no Id lookup happens first.
                            result = ticketZLYHRecordManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(TicketZLYHRecordEntity.FieldCode, code) });
						    // Logged after the deletion returns, so a failure leaves only the
						    // exception log.
						    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string BatchAdd(...) 批量添加
        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">对象实体数组</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, TicketZLYHRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten on each loop pass, so the method returns the key of the last entity
            // added. For example, three entities return the third key, and an empty array returns
            // string.Empty.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            // All inserts share one transaction, so a failure on any entity rolls
                            // back the ones already inserted in this call.
                            dbBusiness.BeginTransaction();
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            foreach (TicketZLYHRecordEntity entity in entities )
                            {
                                // Each AddEntity result replaces the previous one; only the log
                                // entry below keeps every key.
                                result = ticketZLYHRecordManager.AddEntity(entity);
                                // One log entry per entity, written through the user-center helper
                                // outside the business transaction.
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Set after the loop, so an empty entities array still commits and
                            // reports OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = ticketZLYHRecordManager.GetStateMessage(statusCode);
                            // Commit follows the status assignment. If the commit throws, the
                            // catch rolls back and rethrows, and the caller never sees the status.
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int BatchUpdate(...) 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">对象实体数组</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, TicketZLYHRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Sum of UpdateEntity counts over all entities.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            // Every UpdateEntity below runs in this transaction; a failure on any
                            // entity undoes the earlier ones in the batch.
                            dbBusiness.BeginTransaction();
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            foreach (TicketZLYHRecordEntity entity in entities)
                            {
                                // Taken before each UpdateEntity, so the entry reflects the change
                                // against the stored row at that point.
                                var updateLog = ticketZLYHRecordManager.GetUpdateLog(entity);
                                result += ticketZLYHRecordManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // Reported once for the whole batch, regardless of the summed count.
                            statusCode = StatusCode.OKUpdate.ToString(); 
                            statusMessage = ticketZLYHRecordManager.GetStateMessage(statusCode);
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every entity update of this call before the failure is
                            // logged and rethrown.
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int BatchSetDelete(...) 批量设置删除标志
        /// <summary>
        /// 根据 ids 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">根据 Ids</param>
        /// <returns>受影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array throws ArgumentNullException in string.Join here before any helper
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    // Logged before the business work, listing all ids in one entry rather than
                    // one per id.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // The transaction wraps a single SetDeleted call that receives the
                            // whole ids array.
                            dbBusiness.BeginTransaction();
                            result = ticketZLYHRecordManager.SetDeleted(ids);
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量按编号置删除状态。根据 codes 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">codes数组</param>
        /// <returns>受影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the helpers so the Ids resolved from codes are still available for
            // the log entry written after commit.
            string[] ids = null;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(BusinessDbConnection);
                            TicketZLYHRecordManager ticketZLYHRecordManager = new TicketZLYHRecordManager(dbBusiness, userInfo);
                            // Codes are turned into Ids before BeginTransaction, so this lookup
                            // runs outside the transaction while the deletion below runs inside
                            // it.
                            ids = ticketZLYHRecordManager.GetProperties(TicketZLYHRecordEntity.FieldCode, codes, TicketZLYHRecordEntity.FieldId);
                            dbBusiness.BeginTransaction();
                            // The resolved Ids, not the codes, are what get marked, through the
                            // same array overload as BatchSetDelete.
                            result = ticketZLYHRecordManager.SetDeleted(ids);
                            dbBusiness.CommitTransaction();
                            // Logged after commit, so the entry lists the Ids that were committed;
                            // a failure before this line leaves only the exception log.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion
    }
}
