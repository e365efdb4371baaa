/*
 * Serves the balance-account table through a set of service methods that all follow the same
 * pattern. Each call writes a text log line and opens a user-center helper, which is used only for
 * behaviour and exception logs. Inside it, each call opens a business helper, and the account data
 * is read or written through that helper, mostly via a tMoneyAccountManager built for the call. No
 * connection outlives a method, and the only instance state is the service label and two
 * connection strings. SetBatchProperties, SetBatchPropertiesByCode, the two SetProperty overloads
 * taking a values array, BatchAdd, BatchUpdate and both batch deletes run their business work in a
 * transaction; the other methods run without one.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;

using System.Data;

using DotNet.Business;
using DotNet.Utilities;


namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 余额账户
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tMoneyAccountService : MarshalByRefObject, ItMoneyAccountService, ItMoneyAccountServiceAuto
    {
        /// <summary>
        /// Service label handed to every behaviour-log entry and written into most LogUtil lines.
        /// The GetDataTable overload taking a values array is the one whose text log omits it.
        /// Changing the value changes the label on all records this class writes.
        /// </summary>
        private string serviceName = "tMoneyAccount";   // 服务名称
        /// <summary>
        /// Read once from BaseSystemInfo when the instance is built. Each method opens the
        /// user-center helper with it, and in this class that helper is used only for behaviour
        /// logging and exception logging, never for account rows.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the database holding the account rows; every manager and DbLogic
        /// call in this class runs on a helper opened with it. Like the user-center string, it is
        /// captured when the instance is created, so a later change to BaseSystemInfo is not seen
        /// by an instance that already exists.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 取数据表
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">列值</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Timing starts before any logging or connection work. EndDebug near the end is
            // reached only when no exception escapes, so a failed call never gets its matching
            // EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Writes the condition into the text log as fieldName in (v1,v2). For example,
            // fieldName "Code" with values {"A1","A2"} reads "Code in (A1,A2)", and an empty array
            // reads "Code in ()". A null values array makes String.Join throw
            // ArgumentNullException, and a null userInfo throws on RealName. In both cases this
            // happens before any database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，方法：获取数据表01， 返回数据：*，条件："
                + fieldName + " in (" + String.Join(",", values) + ")");
            // Seeded as an empty table carrying the entity table name and then replaced by the
            // manager's result. Every failure rethrows, so this seed is never what a caller
            // receives.
            DataTable dt = new DataTable(tMoneyAccountEntity.TableName);
            // The user-center helper exists here only so the behaviour entry and any exception can
            // be written. The finally closes it before the using block disposes it.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center one so both are open
                    // together. Data flows through the inner helper while failures can still be
                    // logged through the outer helper.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // 业务逻辑
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // The manager matches fieldName against each value in the list and
                            // orders by the entity's sort-code field. This overload offers callers
                            // no way to choose another order.
                            dt = manager.GetDataTable(fieldName, values, tMoneyAccountEntity.FieldSortCode);
                            // Renamed after the query so the returned table always carries the
                            // entity table name, whatever name the manager gave it. A DataTable
                            // crossing a WCF boundary has to have a name to serialize.
                            dt.TableName = tMoneyAccountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged through the user-center helper even when the
                            // business database is what failed, so it lands with the behaviour
                            // records. The rethrow then passes it on to the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    // Catches failures from opening the user-center connection or writing the
                    // behaviour entry, and also whatever the inner catch rethrows. Each is logged
                    // here and passed to the WCF caller, where IncludeExceptionDetailInFaults puts
                    // the details into the fault.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed in finally so the user-center connection is released on both the
                    // normal path and the rethrow path.
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取数据表02
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="selectField">取出字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：获取数据表02，返回DT："
                + selectField
                + "，条件："
                + whereSql
                + "，排序："
                + sort
                );
            // A null or empty sort falls back to the entity's sort-code field, so passing ""
            // orders the same as passing nothing. Any other text, including whitespace only, goes
            // to the manager unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tMoneyAccountEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tMoneyAccountEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // 业务逻辑
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // selectField and whereSql are forwarded exactly as received, null
                            // included. How a null select list or condition is handled is left to
                            // the manager.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // Same renaming as in the first overload, so every GetDataTable
                            // variant hands back a table named after the entity.
                            dt.TableName = tMoneyAccountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取数据表03
        /// </summary>
        /// <param name="userInfo">工作人</param>
        /// <param name="selectField">取出字段</param>
        /// <param name="parameters">条件</param>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition pairs for the text log only.
            // The manager receives the original list, not this string.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：获取数据表03，返回DT："
                + selectField
                + "，条件："
                + ConvertUtil.ParametersToString(parameters)
                + "，排序："
                + sort
                );
            // Same default as the overload taking whereSql: a null or empty sort becomes the
            // sort-code field before the query.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tMoneyAccountEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tMoneyAccountEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))

            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))

                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // 业务逻辑
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // The manager takes selectField first, then the parameter list, then
                            // sort, which is not the order this method declares them. Keep that in
                            // mind when adding arguments.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tMoneyAccountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 分页取数据表
        /// </summary>
        /// <param name="userInfo">工作人</param>
        /// <param name="recordCount">out总记录</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页条数</param>
        /// <param name="selectField">取出字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">Group 排序</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize,
            string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Only the page index goes into the log; pageSize and group do not. Two calls that
            // differ only in page size therefore produce identical log lines.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：取分页数据表01，分页取DT："
                + selectField
                + "，条件："
                + whereSql
                + "，排序："
                + sort + "，页：" + pageIndex);

            DataTable dt = new DataTable(tMoneyAccountEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {

                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly, naming the
                            // entity table and its Id field. Unlike GetDataTable with a condition
                            // string or with parameters, sort is not defaulted here, so a null or
                            // empty sort reaches DbLogic as given. recordCount is assigned only by
                            // this call; if it throws, the method leaves by exception and the out
                            // value is never observed.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tMoneyAccountEntity.TableName, tMoneyAccountEntity.FieldId,
                                sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed like the GetDataTable results so paged and unpaged tables
                            // carry the same name.
                            dt.TableName = tMoneyAccountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }
        #endregion

        #region 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="id">Id</param>
        public tMoneyAccountEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and is replaced by the manager's result. A failure rethrows instead
            // of returning this null, so a null result can only come from the manager itself.
            tMoneyAccountEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // 业务逻辑
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // Looks the row up by id through the manager. Whatever the manager
                            // yields for an id that matches no row is passed back to the caller
                            // unchanged.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="code">编号</param>
        public tMoneyAccountEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tMoneyAccountEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // 业务逻辑
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // Same path as GetEntity but matched on the code. If several rows
                            // share a code, which entity comes back is decided by the manager.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region 按编号取Id
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：GetIdByCode，根据 Code："
                + code + "，获取 Id");
            // Left unassigned at declaration. The compiler accepts this because the only path that
            // reaches the return runs through the assignment in the inner try, and every other
            // path leaves by throw.
            string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // Builds a single equality condition, Code equal to the given code,
                            // and reads the Id column. A code with no match yields whatever
                            // GetProperty returns for no row, and a code shared by several rows
                            // yields the one the manager picks.
                            property = manager.GetProperty(new KeyValuePair<string, object>(tMoneyAccountEntity.FieldCode, code), tMoneyAccountEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region 取名称
        /// <summary>
        /// 按编号取名称
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：GetNameByCode，根据 Code："
                + code + "，获取 Name");
            string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // Same condition as GetIdByCode, Code equal to the given code, but the
                            // Name column is read instead of Id.
                            property = manager.GetProperty(new KeyValuePair<string, object>(tMoneyAccountEntity.FieldCode, code), tMoneyAccountEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// 按Id取名称
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：GetNameById，根据 Id："
                + Id + "，获取 Name");
            string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // Condition on the Id field with the caller's Id, reading the Name
                            // column. It is the reverse direction of GetIdByCode, going from key
                            // to display name.
                            property = manager.GetProperty(new KeyValuePair<string, object>(tMoneyAccountEntity.FieldId, Id), tMoneyAccountEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region 取属性
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">列名</param>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：GetProperty01，根据 Id ："
                + id
                + " ，获取数据列："
                + targetField);
            string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // targetField names the column to read and is passed straight through
                            // without being checked against the entity's field constants. The row
                            // is selected by its Id.
                            property = manager.GetProperty(new KeyValuePair<string, object>(tMoneyAccountEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标字段</param>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // KeyValuePair is a struct, so parameter itself cannot be null, but its Value can be.
            // A null Value makes ToString throw NullReferenceException in this log line, before
            // any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：GetProperty02，根据条件："
                + parameter.Key + "=" + parameter.Value.ToString()
                + "，获取数据列："
                + targetField);
            string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // The caller's single condition goes to the manager as is, so any
                            // column can be used as the key, not only Id or Code.
                            property = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标字段</param>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：GetProperty03，根据条件："
                + ConvertUtil.ParametersToString(parameters)
                + "，获取数据列："
                + targetField);
            string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // Accepts several condition pairs. How they are combined is left to
                            // the manager, and the text log shows them only as ConvertUtil renders
                            // them.
                            property = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region 设置属性

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">更新键值对</param>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")："
                + ConvertUtil.ParametersToString(parameters)
                );
            // Stays 0 only until the manager's count arrives. Any failure leaves by exception, so
            // a returned 0 comes from the manager rather than from an error.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no behaviour entry is written right after opening.
                    // The entry is added only once the update has run, so a failed update leaves
                    // an exception record but no behaviour record.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // Called before SetProperty, so anything it reads from the stored row
                            // reflects the values before the change. Moving it after the update
                            // would have it read the already-changed row.
                            string statusMessage = manager.GetUpdateLog(id, parameters);
                            // One update by id covering all the key/value pairs. No transaction is
                            // opened, so the manager's single call is the whole unit of work.
                            result = manager.SetProperty(id, parameters);
                            // 写行为日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + statusMessage);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }


        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="whereParameter">where 条件</param>
        /// <param name="parameters">更新键值对</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString is used here both for the single where pair and for
            // the update list, so the log shows both in the same format.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：SetProperty02，条件：（"
                + ConvertUtil.ParametersToString(whereParameter)
                + "），更新：（"
                + ConvertUtil.ParametersToString(parameters)
                + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // Resolves the where pair to a single Id string before updating. Even
                            // if several rows match the condition, only the row whose Id comes
                            // back here is changed. The rest of the method then follows the same
                            // id-based path as the overload taking an id.
                            string id = manager.GetProperty(whereParameter, tMoneyAccountEntity.FieldId);
                            // Built before the update, as in the id overload, so the logged change
                            // text is read from the row as it stood before.
                            string statusMessage = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            // 写行为日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + statusMessage);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="whereParameters">where 条件</param>
        /// <param name="parameters">更新键值对</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：SetProperty03，条件（："
                + ConvertUtil.ParametersToString(whereParameters)
                + "），更新：（"
                + ConvertUtil.ParametersToString(parameters)
                + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // All matching Ids are fetched first, then each row is updated
                            // separately, and result is the sum of the per-row counts. Three
                            // matching rows each reporting 1 give 3. No match leaves the loop
                            // unrun and returns 0.
                            string[] ids = manager.GetProperties(whereParameters, tMoneyAccountEntity.FieldId);
                            // No transaction wraps this loop. If the update of the third row
                            // throws, the first two rows stay changed and their behaviour entries
                            // stay written.
                            foreach (string id in ids)
                            {
                                string statusMessage = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                // 写行为日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + statusMessage);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">列名</param>
        /// <param name="values">列值</param>
        /// <param name="parameter">更新键值对</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：SetProperty04，条件：（"
                + name + ":" + String.Join(",", values)
                + "），更新：（"
                + ConvertUtil.ParametersToString(parameter)
                + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and every
                            // per-row update share it. All updates are committed together after
                            // the loop, or the catch rolls back the ones already made.
                            businessDbHelper.BeginTransaction();
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // values is an object array, matched against the column given in name.
                            // In the log line above, String.Join renders each value with ToString,
                            // so {5, "A7"} appears as "5,A7".
                            string[] ids = manager.GetProperties(name, values, tMoneyAccountEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string statusMessage = manager.GetUpdateLog(id, parameter);
                                // The single-pair overload of the manager's SetProperty is used
                                // here, and per-row counts are summed into result as in the
                                // overloads taking a parameter list.
                                result += manager.SetProperty(id, parameter);
                                // 写行为日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + statusMessage);
                            }
                            // Commit follows the loop, so the updates are kept only if every row
                            // succeeded.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback undoes only the business-database updates. Behaviour
                            // entries written during the loop went through the user-center helper,
                            // which is not part of this transaction, so they remain.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">列名</param>
        /// <param name="values">列值</param>
        /// <param name="parameters">更新键值对</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：SetProperty05，条件：（"
                + name + ":" + String.Join(",", values)
                + "），更新：（"
                + ConvertUtil.ParametersToString(parameters)
                + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // Case-insensitive check for the column name id. With name "ID" and
                            // values {12, "A7", null}, the values themselves become the ids {"12",
                            // "A7", null}, with no lookup and no check that those rows exist. Any
                            // other name goes through GetProperties to collect the Ids of matching
                            // rows. A null name throws NullReferenceException at ToLower, inside
                            // the transaction, and the catch then rolls back.
                            if (name.ToLower() != "id") ids = manager.GetProperties(name, values, tMoneyAccountEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            foreach (string id in ids)
                            {
                                string statusMessage = manager.GetUpdateLog(id, parameters);
                                // Same per-row pattern as the overload taking a single update
                                // pair, but each row receives the whole list of update pairs.
                                result += manager.SetProperty(id, parameters);
                                // 写行为日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + statusMessage);
                            }
                            // One commit for all rows. A failure in any row's update rolls back
                            // every earlier row of this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="ids">Id 数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值数组</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both arrays are joined into the log line before their lengths are compared, so a
            // mismatched call is still written to the text log in full.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in ("
                + String.Join(",", ids)
                + "），对应更新（列" + updateField + "的值 "
                + String.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // Pairing is positional: ids[i] receives updateValues[i]. With ids
                            // {"a","b","c"} and values {"1","2"} the lengths differ, so the
                            // exception is raised here, before the transaction begins and before
                            // any row is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            businessDbHelper.BeginTransaction();
                            // Walks updateValues in step with the foreach over ids. It is advanced
                            // at the end of each pass, so the first id pairs with updateValues[0]
                            // and the last id with the last value.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // The change text is taken before the update of that row, from the
                                // single field and value being written.
                                string statusMessage = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Each row's count is added to result. Three ids each updating one
                                // row give 3.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // 写行为日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + statusMessage);
                                index++;
                            }
                            // Commit after every pair has been written, so the batch is applied
                            // all together or, via the catch, not at all.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 通过编号批量设置字段
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="codes">Code 数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值数组</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());


            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in ("
                + String.Join(",", codes)
                + "），对应更新（列" + updateField + "的值 "
                + String.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // The transaction begins after the manager is created but before the
                            // loop. Each per-code update therefore runs inside it.
                            businessDbHelper.BeginTransaction();
                            int index = 0;
                            // No length check here. Values beyond codes.Length are ignored. If
                            // updateValues is shorter, updateValues[index] throws
                            // IndexOutOfRangeException inside the transaction, and the catch rolls
                            // back the rows already updated.
                            foreach (string code in codes)
                            {
                                // Each code is handled by the manager's SetProperty overload
                                // taking a where pair, so resolving the code and updating the row
                                // both happen in the manager. GetUpdateLog is not called, so the
                                // behaviour entry records the code, field and new value rather
                                // than a change text.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tMoneyAccountEntity.FieldCode, code),
                                    new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // 写行为日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(),
                                    "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                // Advanced after the behaviour entry is written, so the entry and
                                // the update both use the same value for the current code.
                                index++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 多属性相关

        /// <summary>
        /// 取符合条件的列值数组
        /// </summary>
        /// <param name="userInfo">当前操作人</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">目标字段</param> 
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log renders the condition as fieldName in (values). An empty values array shows
            // as "in ()" and still reaches the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：GetProperties01，根据条件："
                + fieldName + " in (" + String.Join(",", values) + ")，获取列数组："
                + targetField);
            string[] property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // Returns one entry per row the manager matches. The values list is
                            // forwarded as given, and its order and any duplicates are the
                            // manager's concern.
                            property = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// 取符合条件的列值数组
        /// </summary>
        /// <param name="userInfo">当前操作人</param>
        /// <param name="whereParameters">条件键值对</param>
        /// <param name="targetField">目标字段</param>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：GetProperties02，条件："
                + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组："
                + targetField);
            string[] property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // Same as the overload taking a column and values, but the condition
                            // is a list of key/value pairs that the manager combines.
                            property = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region 更新实体
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        public string Add(BaseUserInfo userInfo, tMoneyAccountEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：Add");
            // Seeded with string.Empty and replaced by AddEntity's return. A failure rethrows, so
            // callers never receive this seed from a normal return.
            string result = string.Empty;
            // statusCode is preset, while statusMessage is assigned only on the success path. The
            // compiler accepts this because every other path leaves by throw before the out
            // parameters are read.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // The string returned by AddEntity is what the method returns and what
                            // the behaviour entry records as the new Id.
                            result = manager.AddEntity(entity);
                            // The enum member's name becomes the status code string, and the
                            // manager maps that code to the message text returned beside it.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Written after the insert so the log can carry the Id that AddEntity
                            // produced. A failed insert leaves only an exception record.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        public int Update(BaseUserInfo userInfo, tMoneyAccountEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Declared outside the helpers but assigned and used only inside the inner try.
            string updateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // Taken before UpdateEntity, as in the SetProperty overloads, so
                            // anything it reads from the stored row describes the state before the
                            // update.
                            updateLog = manager.GetUpdateLog(entity);
                            // A single-entity update without a transaction. result is the
                            // manager's count for this one entity.
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 根据条件置删除状态
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="id">Id</param>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Here the behaviour entry is written right after opening and before the
                    // business connection, so an attempted delete is recorded even when the delete
                    // itself then fails.
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // The id and a false flag go to the manager, which carries out the
                            // marking. This method only adds the logging and connection handling.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in GetProperty with a single pair, a null Value makes ToString throw in this log
            // line, before any connection opens. The behaviour entry below calls ToString the same
            // way.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：SetDeleted02，条件："
                + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // The manager marks the rows matching the single condition, and result
                            // is its count.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件</param>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // Marks the rows matching all the pairs as the manager combines them.
                            // The behaviour entry was already written with the rendered parameters
                            // before this call ran.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="code">Code</param>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // Builds a Code equality condition and reuses the manager's SetDeleted
                            // overload taking a single pair. Unlike the other SetDeleted methods,
                            // the behaviour entry is written only after the manager returns.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(tMoneyAccountEntity.FieldCode, code));
                            // 写行为日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 更新批量实体
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        public string BatchAdd(BaseUserInfo userInfo, tMoneyAccountEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // One transaction spans every insert in the array, so a failure
                            // partway rolls back the entities already added in this call.
                            businessDbHelper.BeginTransaction();
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            foreach (tMoneyAccountEntity entity in entities)
                            {
                                // result is overwritten on each pass, so the method returns the Id
                                // of the last entity added. For an empty array the loop is
                                // skipped, and string.Empty comes back with status OKAdd still
                                // set.
                                result = manager.AddEntity(entity);
                                // 写行为日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Status code and message are set before commit. If the commit throws,
                            // the catch rolls back and rethrows, and the caller never sees these
                            // out values.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        public int BatchUpdate(BaseUserInfo userInfo, tMoneyAccountEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // Each entity's change text is taken before its own update, and the
                            // per-entity counts are summed. Two entities each reporting 1 return
                            // 2.
                            foreach (tMoneyAccountEntity entity in entities)
                            {
                                string updateLog = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                // 写行为日志
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commit after all entities are updated. Behaviour entries written in
                            // the loop stay even if the commit or a later update fails, because
                            // they went through the user-center helper.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量删除实体
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="ids">删除Id集合</param>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids："
                + String.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // 写行为日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            // The whole id array goes to the manager in one call inside the
                            // transaction, and result is the count the manager reports.
                            result = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 通过编号批量删除
        /// </summary>
        /// <param name="userInfo">操作人</param>
        /// <param name="codes">Code 数组</param>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："
                + serviceName + "，方法：BatchSetDeleteByCodes，Code："
                + String.Join(",", codes));
            int result = 0;
            // Declared at method scope but assigned and read only inside the inner try.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tMoneyAccountManager manager = new tMoneyAccountManager(businessDbHelper, userInfo);
                            // The code-to-Id lookup runs before BeginTransaction, so it sits
                            // outside the transaction; only the delete below is covered by the
                            // rollback. Codes that match no row simply contribute no Id.
                            ids = manager.GetProperties(tMoneyAccountEntity.FieldCode, codes, tMoneyAccountEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // Deletes by the resolved Ids rather than by code, so the count
                            // reflects the rows the lookup found.
                            result = manager.SetDeleted(ids, false);
                            // The behaviour entry is written after the commit and lists the
                            // resolved Ids, not the codes. A failure before the commit therefore
                            // leaves no behaviour entry for the call.
                            businessDbHelper.CommitTransaction();
                            // 写行为日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // 调试代码，有选择将执行代码加入队列，以便查看每一行代码的执行时间
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returned only after both helpers are closed and the debug timing has ended. Any
            // failure has already left the method by exception.
            return result;
        }
        #endregion

    }
}
