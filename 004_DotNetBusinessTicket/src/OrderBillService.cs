/*
 * Serves order bill records to remote callers as a WCF service with read, paged read, single-field
 * update, add, update and delete-flag operations. Each public method opens a user-center
 * connection for audit logging and exception records, then a nested business connection on which a
 * new OrderBillManager, or DbLogic for paging, does the work. Every call is bracketed by
 * BaseBusinessLogic.StartDebug and EndDebug and logs through BaseLogManager under serviceName.
 * Errors are recorded through BaseExceptionManager on the user-center connection and then
 * rethrown. The batch methods and two of the multi-row SetProperty overloads run inside a
 * transaction on the business connection, begun after Open and ended before Close; the other
 * methods run without one.
 */
using System;
using System.ServiceModel;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 车票信息
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class OrderBillService : MarshalByRefObject, IOrderBillService, IOrderBillServiceAuto
    {
        #region 构造函数
        /// <summary>
        /// Nothing happens in this body. The connection-string fields are filled by their
        /// initializers before it runs, so each instance keeps the values BaseSystemInfo held when
        /// the instance was created. Deriving from MarshalByRefObject means remoting callers reach
        /// the object through a proxy. The ServiceBehavior setting makes WCF include exception
        /// details in the faults it returns to clients.
        /// </summary>
        public OrderBillService()
        { }
        #endregion

        #region UserCenterDbConnection 用户中心数据库连接字符串
        /// <summary>
        /// 用户中心数据库连接字符串
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        #endregion

        #region BusinessDbConnection 企业管理数据库连接字符串
        /// <summary>
        /// 企业管理数据库连接字符串
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #region serviceName 服务名称
        /// <summary>
        /// Passed as the service name to every BaseLogManager entry this class writes, so entries
        /// from all its methods share one name. No method here reassigns it.
        /// </summary>
        private string serviceName = "OrderBill";
        #endregion

        #region public DataTable GetDataTable ... 取出指定范围传入单据头的DT
        /// <summary>
        /// 取出指定范围传入单据头的DT
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug takes at the end. EndDebug runs only
            // on a normal return, because an exception rethrown below leaves the method before
            // reaching it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // This empty table is replaced on every normal return, since any failure before the
            // assignment ends in a rethrow. It only gives the variable a definite value.
            DataTable dataTable = new DataTable(OrderBillEntity.TableName);

            // The helper type comes from the configured user-center database type. The using block
            // disposes the helper after the finally below has closed it.
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened first because both the audit entry and
                    // any exception record are written through it. string.Join in the log text
                    // needs a non-null values array, so a null array throws ArgumentNullException
                    // before any query runs.
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    // 记录日志
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetDataTable01，返回DT：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")", MethodInfo.GetCurrentMethod());

                    // The business helper is nested inside the user-center block, so the
                    // user-center connection stays open for exception logging for as long as
                    // business work runs.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // For fieldName Code and values {A01, A02}, the audit entry written
                            // just above reads Code in (A01,A02).
                            dbBusiness.Open(this.BusinessDbConnection);
                            // 开始执行业务
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // The sort is fixed to OrderBillEntity.FieldSortCode here. The other
                            // GetDataTable overloads take a caller-supplied sort and fall back to
                            // this field only when it is empty.
                            dataTable = orderBillManager.GetDataTable(fieldName, values, OrderBillEntity.FieldSortCode);
                            // WCF cannot serialize a DataTable without a name, and resetting it
                            // here gives callers the entity table name whatever the manager set.
                            dataTable.TableName = OrderBillEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The exception is recorded against the user-center connection, which
                            // is still open because the inner block is nested inside it.
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // The rethrow carries the failure out of the business block to the
                            // outer handler and from there to the WCF caller.
                            throw ex;
                        }
                        finally
                        {
                            // The business connection is closed on both success and failure, and
                            // always before the user-center connection closes in the outer
                            // finally.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This handler catches failures that come from opening the user-center
                    // connection, from writing the audit entry, or from a rethrow out of the inner
                    // block.
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closing here runs after the business connection is already closed, so the
                    // two connections are released in reverse order of opening.
                    dbUserCenter.Close();
                }
            }
            // The elapsed time measured from debugStartTime is reported here, only on the success
            // path.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable ... 取出表中所有记录
        /// <summary>
        /// 取出表中所有记录
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Unlike the fieldName overload, this one lets the caller choose the columns, the
            // filter text and the order.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null or empty sort falls back to FieldSortCode. The audit entry below therefore
            // records the sort actually used rather than the caller's empty value.
            if (string.IsNullOrEmpty(sort))
            {
                sort = OrderBillEntity.FieldSortCode;
            }
            // This placeholder only gives the variable a value. On a normal return it has always
            // been replaced by the manager's table.
            DataTable dataTable = new DataTable(OrderBillEntity.TableName);
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit text concatenates selectField and whereSql as received. A null
                    // value shows up as empty text, because string concatenation treats null as
                    // empty.
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    // 记录日志
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetDataTable02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort, MethodInfo.GetCurrentMethod());

                    // The business connection is opened only after the request has been logged, so
                    // a request is recorded even if the query later fails.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbBusiness.Open(this.BusinessDbConnection);
                            // 开始执行业务
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // selectField and whereSql are passed to the manager unchanged, null
                            // included. sort is non-empty here because of the fallback above.
                            dataTable = orderBillManager.GetDataTable(selectField, whereSql, sort);
                            // The table is renamed to the entity table name so it can be
                            // serialized back to the WCF caller under a stable name.
                            dataTable.TableName = OrderBillEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // The failure has already been written to the exception log before it
                            // is passed on.
                            throw ex;
                        }
                        finally
                        {
                            // Runs before control leaves the business block, whether the query
                            // succeeded or threw.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // The failure reaches the caller from here, after the user-center finally
                    // closes the connection.
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, after the business connection.
                    dbUserCenter.Close();
                }
            }
            // Skipped when an exception propagates, so timing is reported only for successful
            // calls.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable ... 根据参数，取出表中所有记录
        /// <summary>
        /// 根据参数，取出表中所有记录
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // The conditions arrive as key/value pairs rather than SQL text, which separates them
            // from the whereSql overload.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The same sort fallback as the whereSql overload: an empty sort becomes FieldSortCode
            // before it is logged and used.
            if (string.IsNullOrEmpty(sort))
            {
                sort = OrderBillEntity.FieldSortCode;
            }
            // This initial table never reaches a caller, because every normal path assigns the
            // manager's result.
            DataTable dataTable = new DataTable(OrderBillEntity.TableName);
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // ConvertUtil.ParametersToString is used only to build the audit text. The
                    // query itself receives the original list.
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    // 记录日志
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetDataTable03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort, MethodInfo.GetCurrentMethod());


                    // The business connection is requested from the factory for the business
                    // database type, which can differ from the user-center type.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened with the connection string captured when this instance was
                            // created.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // 开始执行业务
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // The manager's argument order differs from this method's: selectField
                            // comes first, then the condition list, then sort.
                            dataTable = orderBillManager.GetDataTable(selectField, parameters, sort);
                            // Renamed for the same reason as the other table-returning methods, so
                            // callers see one consistent table name.
                            dataTable.TableName = OrderBillEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // The exception is logged, then passed outward unchanged.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether or not the query threw.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Failures from the user-center side and rethrown business failures both leave
                    // the method here.
                    throw ex;
                }
                finally
                {
                    // Runs after the inner using block has already disposed the business helper.
                    dbUserCenter.Close();
                }
            }
            // Reached only when no exception escaped, so failed calls get no end-of-call timing.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage ... 取出指定页信息
        /// <summary>
        /// 取出指定页信息
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // sort is required and is not defaulted here, unlike the non-paged overloads. It goes
            // to DbLogic exactly as received.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The placeholder is overwritten by DbLogic's page on every successful path.
            DataTable dataTable = new DataTable(OrderBillEntity.TableName);
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry records selectField, whereSql, sort and pageIndex. pageSize
                    // and group are used by the query but are not included in the entry.
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    // 记录日志
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetDataTableByPage01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex, MethodInfo.GetCurrentMethod());

                    // The business helper lives only for the paging call, and its using block
                    // disposes it after the finally closes it.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // After opening, paging bypasses OrderBillManager and calls DbLogic
                            // directly with the table name and FieldId as the key column.
                            // recordCount is assigned only through that call's out argument, which
                            // the compiler accepts because every normal return passes through it.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // 开始执行获取界面端需要的表
                            dataTable = DbLogic.GetDataTableByPage(dbBusiness, out recordCount, OrderBillEntity.TableName, OrderBillEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The name is reset after paging, so the returned page carries the
                            // entity table name for WCF serialization.
                            dataTable.TableName = OrderBillEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // The exception leaves with recordCount unset for the caller, since an
                            // out value is not observed when the method throws.
                            throw ex;
                        }
                        finally
                        {
                            // Releases the business connection before the user-center one.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // This catch also receives failures from opening the user-center connection
                    // and from writing the audit entry.
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection after all business work is finished.
                    dbUserCenter.Close();
                }
            }
            // Timing is reported only for pages that were read successfully.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public OrderBillEntity GetEntity(BaseUserInfo userInfo, string id) 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        public OrderBillEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Returns a single OrderBillEntity rather than a table, so no table renaming is
            // needed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Starts as null and is set only by the manager's lookup. Whatever the manager returns
            // for an id it does not find is passed back unchanged.
            OrderBillEntity entity = null;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The requested id is logged before the lookup, so failed and empty lookups
                    // are still recorded.
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // 记录日志
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetEntity01，获取实体 Id：" + id, MethodInfo.GetCurrentMethod());

                    // The business helper is disposed at the end of this using block, after its
                    // finally has closed it.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection opens only after the audit entry has been
                            // written.
                            dbBusiness.Open(this.BusinessDbConnection);

                            // A new manager is bound to this call's business connection and user.
                            // Managers are never shared between calls.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // The lookup is by the id argument. Its result is returned as is, with
                            // no further check here.
                            entity = orderBillManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Logged on the user-center connection, then passed outward.
                            throw ex;
                        }
                        finally
                        {
                            // Releases the business connection on success and on failure alike.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Catches failures on the user-center side as well as those rethrown from the
                    // business block.
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed after the business one.
                    dbUserCenter.Close();
                }
            }
            // Not reached if an exception propagated above.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public OrderBillEntity GetEntityByCode(BaseUserInfo userInfo, string code) 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        public OrderBillEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Mirrors GetEntity, but the lookup key is the code argument instead of the id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Remains null unless the manager returns an entity for the code.
            OrderBillEntity entity = null;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The code is written to the audit log before the business database is
                    // touched.
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // 记录日志
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetEntityByCode，获取实体 Code：" + code, MethodInfo.GetCurrentMethod());

                    // The business connection is scoped to the lookup alone.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened with the business connection string captured at construction.
                            dbBusiness.Open(this.BusinessDbConnection);

                            // The manager is created per call and bound to the current user.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // The manager's result for the code is returned to the caller without
                            // further checks.
                            entity = orderBillManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Passes the logged exception on to the outer handler.
                            throw ex;
                        }
                        finally
                        {
                            // Always closes the business connection, even after a failed lookup.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // This handler also covers a failed Open on the user-center connection.
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection last.
                    dbUserCenter.Close();
                }
            }
            // Timing is reported only after a lookup that did not throw.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo,string code) 根据编号获取Id
        /// <summary>
        /// 根据编号获取Id
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to its Id without loading the whole entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Declared without a value. The compiler accepts this because every path that reaches
            // the return assigns it, and every other path throws.
            string result;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    // The code is logged before the lookup runs.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetIdByCode，根据 Code：" + code + "，获取 Id", MethodInfo.GetCurrentMethod());

                    // The business helper is created only after the audit entry is written.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // From here on, any failure is logged on the user-center connection
                            // opened above.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // A fresh manager is bound to this call's connection and user.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // The lookup is a single-column read: the condition is FieldCode =
                            // code and the column read is FieldId. For code A01, the value
                            // returned is the FieldId of a row whose code is A01.
                            result = orderBillManager.GetProperty(new KeyValuePair<string, object>(OrderBillEntity.FieldCode, code), OrderBillEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // The failure is recorded, then rethrown.
                            throw ex;
                        }
                        finally
                        {
                            // The business connection is closed before control returns to the
                            // outer block.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Rethrown to the WCF caller after the user-center finally runs.
                    throw ex;
                }
                finally
                {
                    // Closed after the business work is finished.
                    dbUserCenter.Close();
                }
            }
            // Timing is reported for successful lookups only.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty ... 根据属性键值对的 id 获取字符串属性值

        /// <summary>
        /// 根据属性键值对的 id 获取字符串属性值
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads one column from the row with the given id and returns it as a string.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Assigned only by the manager call. Exceptional paths never reach the return.
            string result;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The id and the requested column are logged before the read.
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // 记录日志
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField, MethodInfo.GetCurrentMethod());

                    // The business connection is used only for this one read.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after the audit entry, so the request is recorded even if
                            // opening fails.
                            dbBusiness.Open(this.BusinessDbConnection);

                            // A new manager is created for each call.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // The id is wrapped as a FieldId = id condition, so this overload
                            // reuses the key/value lookup. targetField names the column whose
                            // value comes back as a string.
                            result = orderBillManager.GetProperty(new KeyValuePair<string, object>(OrderBillEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Passes the logged failure on to the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Releases the business connection whether or not the read succeeded.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Also catches failures from the user-center connection or the audit write.
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection last.
                    dbUserCenter.Close();
                }
            }
            // Timing is reported only for reads that completed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty ... 根据属性键值对获取字符串属性值

        /// <summary>
        /// 根据属性键值对获取字符串属性值
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Takes an arbitrary single-field condition instead of an id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Set only by the manager call on the success path.
            string result;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit text calls parameter.Value.ToString(), so parameter.Value must not
                    // be null. A null Value throws NullReferenceException here, before any query,
                    // and the exception goes through the outer catch.
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    // 记录日志
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField, MethodInfo.GetCurrentMethod());

                    // Nested so that the user-center connection stays available for exception
                    // records.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection opens only after the condition has been
                            // logged.
                            dbBusiness.Open(this.BusinessDbConnection);

                            // The manager is bound to the business connection and the current
                            // user.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // The condition pair and the target column are handed to the manager
                            // unchanged.
                            result = orderBillManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Rethrows after recording the failure.
                            throw ex;
                        }
                        finally
                        {
                            // Always runs before leaving the business block.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Reached by user-center failures and by rethrows from the inner block.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection after the business one.
                    dbUserCenter.Close();
                }
            }
            // Timing is reported on the success path only.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public string GetProperty(BaseUserInfo userInfo,List<KeyValuePair<string, object>> parameters, string targetField) 根据条件列表获取字符串属性值
        /// <summary>
        /// 根据属性键值对数组获取字符串属性值
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Takes a list of field conditions and returns one column value as a string.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Assigned by the manager call. Failing paths end in a throw instead.
            string result;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so the condition list can be logged before the read.
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    // The list is turned into text only for the audit entry. The manager gets the
                    // list itself.
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField, MethodInfo.GetCurrentMethod());


                    // The business helper exists only for the duration of the read.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after the audit entry has been written.
                            dbBusiness.Open(this.BusinessDbConnection);

                            // A fresh manager is created per call.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // The whole condition list and the target column go to the manager in
                            // a single call.
                            result = orderBillManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // The exception is logged on the user-center connection, then
                            // rethrown.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on every path.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Covers failures from the user-center side and from inner rethrows.
                    throw ex;
                }
                finally
                {
                    // Runs after the business helper has already been disposed.
                    dbUserCenter.Close();
                }
            }
            // Only successful reads are timed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty ... 根据Id设置属性
        /// <summary>
        /// 根据Id设置属性
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns in parameters on the row with the given id and returns the
            // manager's count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Holds the count returned by the manager's SetProperty. It stays 0 only when the
            // update does not run, and in that case the method throws.
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written before the work. The update is logged only after
                    // it returns, so a failed update appears only in the exception log.
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // The update runs without a transaction because it is a single manager call.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // From here on, failures are recorded on the user-center connection.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // A new manager is bound to this connection and user.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // GetUpdateLog is called before SetProperty, so its text is produced
                            // before the row changes.
                            string logText = orderBillManager.GetUpdateLog(id, parameters);
                            // One call updates every column listed in parameters for this id.
                            result = orderBillManager.SetProperty(id, parameters);

                            // 记录日志
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetProperty01，更新数据 (Id:" + id + ")：" + logText, MethodInfo.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // The update's failure is passed to the outer handler after being
                            // logged.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the update or after the
                            // failure.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Also catches a failed Open on the user-center connection.
                    throw ex;
                }
                finally
                {
                    // The logging connection is closed after the business connection.
                    dbUserCenter.Close();
                }
            }
            // Timing is reported for completed updates only.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty ... 按条件更新数据

        /// <summary>
        /// 按条件更新数据
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the row found through one condition instead of a known id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Remains 0 unless the update below returns a count.
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written up front. Logging happens after the update, with
                    // the resolved Id.
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    // The lookup and the update share this business connection, without a
                    // transaction.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened with the business connection string captured at construction.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // One manager serves both the Id lookup and the update.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // The condition is first resolved to a single Id through GetProperty
                            // on FieldId. For whereParameter Code = A01, only the row whose Id
                            // this lookup returns is updated below.
                            string id = orderBillManager.GetProperty(whereParameter, OrderBillEntity.FieldId);
                            // The log text is built from the resolved id before the update runs.
                            string logText = orderBillManager.GetUpdateLog(id, parameters);
                            // The update targets the resolved id alone, not the original
                            // condition.
                            result = orderBillManager.SetProperty(id, parameters);

                            // 记录日志
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetProperty02，更新(Id:" + id + ")：" + logText, MethodInfo.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Rethrown after the failure is recorded.
                            throw ex;
                        }
                        finally
                        {
                            // Runs whether the lookup or the update failed or both succeeded.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Receives failures from the user-center side and inner rethrows.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection last.
                    dbUserCenter.Close();
                }
            }
            // Timing is recorded only on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty ... 按条件更新数据

        /// <summary>
        /// 按条件更新数据
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching a list of conditions, one row at a time.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Accumulates the per-row counts from the loop below.
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Each updated row is logged individually after its update.
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    // The business connection is used for both the Id lookup and the updates, with
                    // no transaction around them.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the manager is created, because the manager works
                            // through this helper.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // A single manager handles the lookup and every row update.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // Collects the Ids returned for the condition list. The updates below
                            // address these Ids, not the conditions.
                            string[] ids = orderBillManager.GetProperties(whereParameters, OrderBillEntity.FieldId);

                            // Each id is updated and logged in turn, and result sums the per-row
                            // counts: three rows each reporting 1 give 3. An empty ids array
                            // leaves result at 0 and writes no update entry. With no transaction,
                            // rows updated before a failing one keep their changes.
                            foreach (string id in ids)
                            {
                                // The log text for this id is built before its update.
                                string logText = orderBillManager.GetUpdateLog(id, parameters);
                                // The same parameters list is applied to each matched id.
                                result += orderBillManager.SetProperty(id, parameters);

                                // 记录日志
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetProperty03，更新(id:" + id + ")：" + logText, MethodInfo.GetCurrentMethod());
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // The exception is recorded, then passed on.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the loop or after a failure
                            // inside it.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Rethrown to the caller after the user-center finally.
                    throw ex;
                }
                finally
                {
                    // Closed after the business connection.
                    dbUserCenter.Close();
                }
            }
            // Only calls that finish every row are timed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty ... 按条件更新数据

        /// <summary>
        ///  按条件字段值数组更新属性值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">条件字段名称</param>
        /// <param name="values">条件字段值数组</param>
        /// <param name="parameter">待更新的属性</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Applies a single field change to every row whose name column matches one of the
            // values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Sums the counts from each row update.
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Log entries are written per row inside the loop, on this connection.
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    // The business helper hosts the transaction for the whole batch.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The connection must be open before BeginTransaction can run.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // The transaction starts right after Open, so the Id lookup and every
                            // per-row update share it. CommitTransaction is reached only after the
                            // whole loop finishes.
                            dbBusiness.BeginTransaction();
                            // The manager is created after the transaction starts and works
                            // through the same helper.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // Resolves name in (values) to Ids. For name Code and values {A01,
                            // A02}, this yields the Ids of the rows with those codes.
                            string[] ids = orderBillManager.GetProperties(name, values, OrderBillEntity.FieldId);

                            // Each id gets the same single-field change. An empty ids array
                            // commits with result 0.
                            foreach (string id in ids)
                            {
                                // The log text for this id is built before its update.
                                string logText = orderBillManager.GetUpdateLog(id, parameter);
                                // result adds each row's count. Two rows reporting 1 each give 2.
                                result += orderBillManager.SetProperty(id, parameter);

                                // 记录日志
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetProperty04，更新(id:" + id + ")：" + logText, MethodInfo.GetCurrentMethod());
                            }

                            // Commits only after every id has been updated and logged.
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback undoes the business changes of every row in this call. Log
                            // entries already written through dbUserCenter belong to the other
                            // connection and are not part of this transaction.
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Rethrown once the business changes are rolled back and the failure
                            // is logged.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the commit or rollback.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Also catches failures that happen before the transaction begins.
                    throw ex;
                }
                finally
                {
                    // The logging connection is closed last.
                    dbUserCenter.Close();
                }
            }
            // Timing is reported only when the batch was committed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty ... 按如下方式设置属性
        /// <summary>
        /// 按如下方式设置属性
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like the single-parameter overload, but applies a list of field changes and can skip
            // the Id lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Sums the per-row counts returned by SetProperty.
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Every row's update entry is written here while the loop runs.
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // The business connection holds one transaction for the whole batch.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before BeginTransaction, which needs a live connection.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // Everything from the lookup to the last row update happens inside
                            // this transaction.
                            dbBusiness.BeginTransaction();

                            // A single manager is used for the lookup and all updates.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // Filled by one of the two branches below before the loop runs.
                            string[] ids = null;

                            // The comparison uses ToLower, so Id, ID and id all skip the lookup.
                            // name must not be null, because ToLower is called on it.
                            if (name.ToLower() != "id")
                            {
                                // For any other field, name in (values) is resolved to Ids through
                                // the manager.
                                ids = orderBillManager.GetProperties(name, values, OrderBillEntity.FieldId);
                            }
                            else
                            {
                                // When name is id, the values are already Ids and are only
                                // converted to strings, with null entries kept as null. For values
                                // {5, "7", null}, ids becomes {"5", "7", null}.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }

                            // 批量操作
                            foreach (string id in ids)
                            {
                                // The log text for each id is produced before that id is updated.
                                string logText = orderBillManager.GetUpdateLog(id, parameters);
                                // Every id receives the whole parameters list, and result
                                // accumulates the counts.
                                result += orderBillManager.SetProperty(id, parameters);

                                // 记录日志
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetProperty05，更新(id:" + id + ")：" + logText, MethodInfo.GetCurrentMethod());
                            }
                            // Commits only once every row has been updated and logged.
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every row's business change. The per-row log entries on
                            // the user-center connection are outside this transaction.
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Rethrown after the rollback and the exception record.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the commit or rollback.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Covers failures on the user-center side, including a failed Open.
                    throw ex;
                }
                finally
                {
                    // Closed after the business connection.
                    dbUserCenter.Close();
                }
            }
            // Only committed batches are timed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 批量更新删除指定字段值
        /// <summary>
        /// 批量更新删除指定字段值
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Writes updateValues[i] into updateField of the row ids[i], pairing the two arrays by
            // position.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Sums the counts from each positional update.
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // A single summary log entry is written after the loop, on this connection.
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // The business helper carries the transaction once validation passes.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the length check, so the check can use the open
                            // user-center connection to record its error.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // The manager is created before validation but used only after it.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. For ids {a, b} and updateValues {x, y}, row a gets x and row
                            // b gets y. A mismatch throws before BeginTransaction runs.
                            if (ids.Length != updateValues.Length)
                            {
                                // The message says that the source key array and the update value
                                // array differ in count.
                                Exception exError = new Exception("源键值数组与更新键值数组数量不符");
                                // The length error is recorded in the exception log before it is
                                // thrown.
                                BaseExceptionManager.LogException(dbUserCenter, userInfo, exError);
                                throw exError;
                            }

                            // The transaction starts only after the lengths are confirmed equal.
                            dbBusiness.BeginTransaction();
                            // i tracks the current position in ids so the matching entry of
                            // updateValues can be used.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                string logText = orderBillManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Each call changes one column on one id, and result adds the
                                // returned count.
                                result += orderBillManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Advances to the next pair. Because the lengths are equal, i
                                // never passes the end of updateValues.
                                i++;
                            }
                            // One summary entry lists all ids and all values, joined with commas.
                            // It is written before the commit.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetBatchProperties，" + "批量更新数据： 条件（ ids " + " in (" + string.Join(",", ids) + "），" + "对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）", MethodInfo.GetCurrentMethod());
                            // Commits after every pair has been written and the summary logged.
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every pair's update from this call.
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Passed on after the rollback and the record.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the commit or rollback.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Receives the length-mismatch error and any other failure from the inner
                    // block.
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection last.
                    dbUserCenter.Close();
                }
            }
            // Only committed batches are timed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 批量按code更新删除指定字段值
        /// <summary>
        /// 批量更新删除指定字段值
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Pairs codes with updateValues by position, matching rows on their code instead of
            // their Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Sums the counts returned for each code.
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The summary log entry is written on this connection after the loop.
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // The business helper holds the transaction for all code updates.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the manager is created and the transaction begins.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // The manager is created before BeginTransaction and works through the
                            // same helper.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // There is no length check here. The loop indexes updateValues by the
                            // position of each code.
                            dbBusiness.BeginTransaction();
                            // i selects the entry of updateValues that matches the current code.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Each code is matched on FieldCode and updateValues[i] is written
                                // to updateField, so the value at index i goes to the row or rows
                                // with codes[i]. updateValues needs at least as many entries as
                                // codes, or indexing throws IndexOutOfRangeException and the
                                // transaction rolls back.
                                result += orderBillManager.SetProperty(new KeyValuePair<string, object>(OrderBillEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Moves to the next pair.
                                i++;
                            }
                            // A single summary entry lists every code and value before the commit.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetBatchPropertiesByCode，" + "批量对应更新数据： 条件（ code " + " in (" + string.Join(",", codes) + "），" + "对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）", MethodInfo.GetCurrentMethod());
                            // Commits once all codes have been processed and the summary logged.
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every code's update from this call.
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Passed outward after the rollback and the exception record.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the commit or rollback.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Rethrows failures from both levels to the caller.
                    throw ex;
                }
                finally
                {
                    // Closed after the business connection.
                    dbUserCenter.Close();
                }
            }
            // Timing is reported only when the batch committed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 据条件为 fieldName in (values) 获取数据列值的数组
        /// <summary>
        /// 据条件为 fieldName 获取数据列值数组
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns targetField for the rows whose fieldName is in values, as a string array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Set by the manager call on the success path only.
            string[] result;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // string.Join in the audit text needs a non-null values array, so a null array
                    // fails here before any query runs.
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    // 记录日志
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField, MethodInfo.GetCurrentMethod());

                    // The business connection is used for this one read only.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after the request has been logged.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // 开始执行业务
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // fieldName, values and targetField go to the manager unchanged, and
                            // its array is returned as is.
                            result = orderBillManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Rethrown after the failure is recorded.
                            throw ex;
                        }
                        finally
                        {
                            // Always closes the business connection.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Also catches audit-log and user-center connection failures.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection last.
                    dbUserCenter.Close();
                }
            }
            // Timing is reported for successful reads only.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField) 据键值对为条件获取对应列的数组
        /// <summary>
        /// 据键值对为条件获取对应列的数组
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // The list-based form of GetProperties: the conditions come as key/value pairs instead
            // of a single field and value array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Assigned by the manager on success. Failing paths throw.
            string[] result;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The condition list is converted to text for the audit entry only.
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField, MethodInfo.GetCurrentMethod());

                    // The business helper is scoped to this read.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after the audit entry is written.
                            dbBusiness.Open(this.BusinessDbConnection);

                            // A fresh manager is created for each call.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // The manager receives the original condition list and returns the
                            // values of targetField.
                            result = orderBillManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // The exception is logged, then rethrown.
                            throw ex;
                        }
                        finally
                        {
                            // The business connection closes whether or not the read threw.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Reached by failures from either connection.
                    throw ex;
                }
                finally
                {
                    // Closed after the business connection.
                    dbUserCenter.Close();
                }
            }
            // Only successful reads are timed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, OrderBillEntity entity, out string statusCode, out string statusMessage) 增加一条记录
        /// <summary>
        /// 增加一条记录
        /// </summary>
        public string Add(BaseUserInfo userInfo, OrderBillEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the id the manager assigns, together with a status
            // code and a status message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Stays empty unless AddEntity returns. Any failure before that point ends in a throw.
            var result = string.Empty;
            // statusCode starts empty. statusMessage gets no initial value, which the compiler
            // accepts because the normal path assigns it and every other path throws.
            statusCode = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The add is logged after it succeeds, on this connection.
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // The insert runs without a transaction because it is a single manager call.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection opens before the manager is created.
                            dbBusiness.Open(this.BusinessDbConnection);

                            // AddEntity returns the new record's id as a string. That id is
                            // returned to the caller and written into the log entry. The status is
                            // OKAdd, and its message comes from the manager.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // 开始新增业务
                            result = orderBillManager.AddEntity(entity);
                            // 设置状态码
                            statusCode = StatusCode.OKAdd.ToString();
                            // 返回状态码消息
                            statusMessage = orderBillManager.GetStateMessage(statusCode);
                            // Logged only after the insert and the status lookup succeed, so a
                            // failed insert leaves only an exception record.
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "Add，新增实体(Id:" + result + ")", MethodInfo.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Rethrown, and the out values are not delivered to the caller.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the insert or the failure.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Catches user-center failures and inner rethrows.
                    throw ex;
                }
                finally
                {
                    // Closed after the business connection.
                    dbUserCenter.Close();
                }
            }
            // Only successful inserts are timed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, OrderBillEntity entity, out string statusCode, out string statusMessage) 更新一条记录
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public int Update(BaseUserInfo userInfo, OrderBillEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity and reports an OK status. The returned int is the manager's
            // count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Stays 0 unless UpdateEntity returns a count.
            int result = 0;
            // statusCode starts empty. statusMessage is assigned only on the success path, which
            // is enough because failures throw.
            statusCode = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // This is the connection the update log entry is written on, after the
                    // business work ends.
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // logText is declared outside the business using block because the log entry
                    // is written after that block's finally has closed the business connection.
                    string logText = string.Empty;

                    // The update runs without a transaction because it is a single entity update.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the manager is created.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // A new manager is bound to this connection and user.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // The log text is produced before UpdateEntity runs, so it is built
                            // before the row changes.
                            logText = orderBillManager.GetUpdateLog(entity);
                            // 开始更新
                            result = orderBillManager.UpdateEntity(entity);
                            // 设置状态码
                            statusCode = StatusCode.OK.ToString();
                            // 返回状态码消息
                            statusMessage = orderBillManager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            // The failure is recorded, then rethrown. The log statement after the
                            // finally is skipped.
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // After this close, the log entry below is written on the still-open
                            // user-center connection. It is reached only when the update did not
                            // throw.
                            dbBusiness.Close();
                        }
                        // 记录日志
                        BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "Update，更新日志(Id:" + entity.Id.ToString() + ")：" + logText, MethodInfo.GetCurrentMethod());
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Rethrows failures from the update and from the user-center side.
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection once the update has been logged.
                    dbUserCenter.Close();
                }
            }
            // Only completed updates are timed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id) 根据Id设置删除标志
        /// <summary>
        /// 根据Id设置删除标志
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Passes a single id to the manager's SetDeleted and returns its count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Remains 0 until the manager returns a count.
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The id is logged before the manager is called, so failed attempts are still
                    // recorded.
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    // 记录日志
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetDeleted01，设置删除标志(Id:" + id + ")", MethodInfo.GetCurrentMethod());

                    // There is no transaction because the work is a single manager call.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after the audit entry is written.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // A new manager is bound to this connection and user.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // SetDeleted receives false as its second argument, as it does in the
                            // list overload, SetDeletedByCode and both batch methods here.
                            result = orderBillManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Rethrown after being recorded.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on every path.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Also catches a failure of the audit write.
                    throw ex;
                }
                finally
                {
                    // Closed after the business connection.
                    dbUserCenter.Close();
                }
            }
            // Only successful calls are timed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 根据参数设置删除标志
        /// <summary>
        /// 根据条件设置删除标志
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Applies SetDeleted to the rows matching one key/value condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Holds the manager's count, or stays 0 if the call never returns.
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // parameter.Value.ToString() in the audit text requires a non-null Value. A
                    // null Value throws NullReferenceException here, before the business
                    // connection opens.
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    // 记录日志
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetDeleted02，设置删除标志，条件：" + parameter.Key + "=" + parameter.Value.ToString(), MethodInfo.GetCurrentMethod());

                    // The business helper is scoped to this one manager call.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after the condition has been logged.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // A fresh manager is created per call.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // Uses the manager's single-argument SetDeleted overload, with no
                            // second flag, unlike the id and list forms.
                            result = orderBillManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Passed on after being logged.
                            throw ex;
                        }
                        finally
                        {
                            // Always closes the business connection.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Catches failures from either connection level.
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection last.
                    dbUserCenter.Close();
                }
            }
            // Only successful calls are timed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters) 根据参数列表设置删除标志
        /// <summary>
        /// 根据条件设置删除标志
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Applies SetDeleted to the rows matching a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Stays 0 unless the manager returns a count.
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The condition list is logged as text before any rows are touched.
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    // 记录日志
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetDeleted03，设置删除标志：" + ConvertUtil.ParametersToString(parameters), MethodInfo.GetCurrentMethod());


                    // There is no transaction because the whole list goes to the manager in one
                    // call.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened after the audit entry is written.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // The manager is bound to this connection and user.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // The list and false are passed straight to the manager, which applies
                            // all conditions in a single call.
                            result = orderBillManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Rethrown after the failure is recorded.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on every path.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Also catches failures from the user-center side.
                    throw ex;
                }
                finally
                {
                    // Closed after the business connection.
                    dbUserCenter.Close();
                }
            }
            // Only successful calls are timed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code) 根据编号设置删除标志
        /// <summary>
        /// 根据编号设置删除标志
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to its Id and then calls SetDeleted with that Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Holds the count from SetDeleted. It stays 0 only if the method throws.
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The delete is logged afterwards, with the resolved Id rather than the code.
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // The lookup and the delete share this connection without a transaction.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the manager is created.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // One manager performs both the lookup and the delete.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // The Id is looked up by code first. The logged Id is the one this
                            // lookup returns.
                            string id = orderBillManager.GetIdByCode(code);
                            // The delete targets the resolved Id with the same false flag as
                            // SetDeleted by id.
                            result = orderBillManager.SetDeleted(id, false);
                            // 记录日志
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "SetDeletedByCode，设置删除标志(Id:" + id + ")", MethodInfo.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // A failure in either the lookup or the delete is logged here and
                            // rethrown, and no delete entry is written.
                            throw ex;
                        }
                        finally
                        {
                            // Always closes the business connection.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Rethrows failures from both connection levels.
                    throw ex;
                }
                finally
                {
                    // Closed after the business connection.
                    dbUserCenter.Close();
                }
            }
            // Only successful deletes are timed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, OrderBillEntity[] entities, out string statusCode, out string statusMessage) 批量增加记录
        /// <summary>
        /// 批量增加记录
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, OrderBillEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one transaction and returns the id of the last one added.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Receives the id of each added entity in turn, so after the loop it holds the last
            // one. For an empty array it stays empty while the status still reports OKAdd.
            string result = string.Empty;
            // statusCode starts empty. statusMessage is set only on success, and every other path
            // throws.
            statusCode = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Each insert is logged on this connection as the loop runs.
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // The business helper carries one transaction for all inserts.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before BeginTransaction.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // Every AddEntity call below runs inside this transaction, so all
                            // inserts are committed together or rolled back together.
                            dbBusiness.BeginTransaction();
                            // A single manager performs every insert in the batch.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // 开始新增业务
                            foreach (OrderBillEntity entity in entities)
                            {
                                // Overwrites result with each new id, and the audit entry right
                                // after records that id.
                                result = orderBillManager.AddEntity(entity);
                                // 记录日志
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "BatchAdd，批量新增实体(Id:" + result + ")", MethodInfo.GetCurrentMethod());
                            }

                            // 设置状态码
                            statusCode = StatusCode.OKAdd.ToString();
                            // 返回状态码消息
                            statusMessage = orderBillManager.GetStateMessage(statusCode);
                            // Commits only after all inserts and the status lookup succeed.
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every insert in this batch. Audit entries already written
                            // for earlier ids remain on the user-center connection.
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Rethrown after the rollback and the record.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the commit or rollback.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Catches failures from both levels.
                    throw ex;
                }
                finally
                {
                    // Closed after the business connection.
                    dbUserCenter.Close();
                }
            }
            // Only committed batches are timed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, OrderBillEntity[] entities, out string statusCode, out string statusMessage) 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, OrderBillEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and returns the sum of the manager's counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Adds up UpdateEntity's count for each entity.
            int result = 0;
            // statusCode starts empty. statusMessage is set only when the whole batch succeeds.
            statusCode = string.Empty;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                { 
                    // Each entity's update is logged on this connection inside the loop.
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // The business helper carries the batch transaction.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before BeginTransaction.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // All UpdateEntity calls share this transaction.
                            dbBusiness.BeginTransaction();
                            // A single manager performs every update.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);

                            // Reused for each entity. Each value is built just before that entity
                            // is updated.
                            string logText;
                            // 开始更新业务
                            foreach (OrderBillEntity entity in entities)
                            {
                                // 更新日志
                                logText = orderBillManager.GetUpdateLog(entity);
                                // Adds this entity's count. Three entities each reporting 1 give
                                // 3, and an empty array gives 0 with an OK status.
                                result += orderBillManager.UpdateEntity(entity);
                                // 记录日志
                                BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "BatchUpdate，批量更新实体(Id:" + entity.Id + ")：" + logText, MethodInfo.GetCurrentMethod());
                            }

                            // 设置状态码
                            statusCode = StatusCode.OK.ToString();
                            // 返回状态码消息
                            statusMessage = orderBillManager.GetStateMessage(statusCode);
                            // Commits after every entity has been updated and logged.
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update in the batch. The per-entity log entries on the
                            // user-center connection are outside this transaction.
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Rethrown after the rollback and the record.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the commit or rollback.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Catches failures from either connection level.
                    throw ex;
                }
                finally
                {
                    // Closed after the business connection.
                    dbUserCenter.Close();
                }
            }
            // Only committed batches are timed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids) 批量设置删除标志
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Passes the whole ids array to the manager's SetDeleted in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Holds the count the manager returns for the whole array.
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The ids are joined into the audit entry before any work is done, so ids must
                    // not be null: string.Join throws ArgumentNullException on a null array.
                    dbUserCenter.Open(this.UserCenterDbConnection);
                    // 记录日志
                    BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids), MethodInfo.GetCurrentMethod());
                    // The business helper hosts the transaction.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the manager is created and the transaction begins.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // The manager is created before BeginTransaction and shares the same
                            // helper.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // The transaction spans the single array call below.
                            dbBusiness.BeginTransaction();
                            // All ids go to the manager in one call, with the same false flag used
                            // by the single-id form.
                            result = orderBillManager.SetDeleted(ids, false);
                            // Commits after the manager returns.
                            dbBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the array call if it failed.
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Rethrown after the rollback and the record.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the commit or rollback.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Also catches a failure of the audit write that runs before the business
                    // work.
                    throw ex;
                }
                finally
                {
                    // Closed after the business connection.
                    dbUserCenter.Close();
                }
            }
            // Only committed calls are timed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes) 根据代码批量设置删除标志位1
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to Ids and then applies SetDeleted to those Ids in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Holds the count the manager returns for the resolved ids.
            int result = 0;
            using (IDbHelper dbUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The log entry is written after the commit and lists the resolved Ids.
                    dbUserCenter.Open(this.UserCenterDbConnection);

                    // The business helper serves both the lookup and the transaction.
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the lookup, which runs outside the transaction.
                            dbBusiness.Open(this.BusinessDbConnection);
                            // One manager performs both the lookup and the delete.
                            OrderBillManager orderBillManager = new OrderBillManager(dbBusiness, userInfo);
                            // Codes are turned into Ids by reading FieldId where FieldCode is in
                            // codes. This read happens before BeginTransaction.
                            string[] ids = orderBillManager.GetProperties(OrderBillEntity.FieldCode, codes, OrderBillEntity.FieldId);
                            // The transaction covers only the delete call below, not the lookup
                            // above.
                            dbBusiness.BeginTransaction();
                            // The resolved Ids and false go to the manager in a single call.
                            result = orderBillManager.SetDeleted(ids, false);
                            // The log entry that follows is written only after a successful
                            // commit, so it never lists Ids from a rolled-back delete.
                            dbBusiness.CommitTransaction();
                            // 记录日志
                            BaseLogManager.Instance.Add(dbUserCenter, userInfo, this.serviceName, "BatchDeleteByCodes，批量设置删除标志 Ids：" + string.Join(",", ids), MethodInfo.GetCurrentMethod());
                        }
                        catch (Exception ex)
                        {
                            // Undoes the delete if it was started. No audit entry has been written
                            // at this point.
                            dbBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                            // Rethrown after the rollback and the record.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the commit or rollback.
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbUserCenter, userInfo, ex);
                    // Catches failures from both levels, including the lookup.
                    throw ex;
                }
                finally
                {
                    // Closed after the business connection.
                    dbUserCenter.Close();
                }
            }
            // Only committed calls are timed.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
