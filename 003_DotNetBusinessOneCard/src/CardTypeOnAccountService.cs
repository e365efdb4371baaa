/*
 * Exposes a remotable service for reading and changing card-type-on-account records, with one
 * public method per query, update or soft-delete operation. Every method takes the same path:
 * start a debug timer, write a text log line, open a helper on the user-center database for audit
 * and exception logging, then open a second helper on the business database and hand the work to a
 * CardTypeOnAccountManager built on it (paging calls DbLogic instead). Both helpers are closed in
 * finally blocks, failures are logged through the user-center helper and rethrown, and EndDebug
 * runs only when a call succeeds. Several multi-row writers wrap their loop in a business-database
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DotNet.Utilities;
using System.ServiceModel;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 账户收费类型
    /// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults=true)]
    public class CardTypeOnAccountService : System.MarshalByRefObject, ICardTypeOnAccountService, ICardTypeOnAccountServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every audit entry written through BaseLogManager and
        /// printed in each text log line, so audit rows written by this class carry the same
        /// service name.
        /// </summary>
        private string serviceName = "CardTypeOnAccount";
        /// <summary>
        /// Connection string for the user-center database, read from BaseSystemInfo once when the
        /// instance is created. Every method opens it first and uses it only for audit entries and
        /// exception logging, never for card-type data. A later change to BaseSystemInfo is not
        /// seen by an instance that already exists.
        /// </summary>
        private readonly string UserCenterDbConnection = DotNet.Utilities.BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database that holds the card-type table, captured per
        /// instance like the user-center string. Each method opens it on a second helper built from
        /// BusinessDbType and passes that helper to the manager or to DbLogic.
        /// </summary>
        private readonly string BusinessDbConnection = DotNet.Utilities.BaseSystemInfo.BusinessDbConnection;

        #region 数据表T_ONECARD_CARDTYPE

        #region 获取数据表

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="values">在Where条件中包含数值数组</param>
        /// <returns>ADO.NET DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug receives the user and the executing method and returns a start value that
            // EndDebug consumes at the end; because EndDebug sits after the using block, a call
            // that throws never reaches it.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The values are joined with commas for the log, so fieldName Code with values {A, B}
            // logs as "Code in (A,B)". A null userInfo or a null values array throws here, before
            // either database is opened.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01，"
                + " 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Pre-named empty table that the manager's result replaces; it is only what dt holds
            // before the query runs.
            DataTable dt = new DataTable(CardTypeOnAccountEntity.TableName);
            // The user-center helper is opened first and stays open for the whole call, so audit
            // entries and exception logs can still be written when the business query fails. The
            // using block also disposes it after the Close in finally.
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    // For reads, the audit entry is written before the business database is
                    // touched, so a call is recorded even if the query that follows throws.
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    // The business helper is created from its own database type and nested inside
                    // the user-center helper, so the business work always runs with both
                    // connections open.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opening happens inside the inner try, so a failed open is logged and
                            // rethrown by the handler below and the helper is still closed in
                            // finally.
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // This overload gives the caller no sort choice: the manager is always
                            // asked for rows matching fieldName in values, ordered by the entity's
                            // sort-code field.
                            dt = manager.GetDataTable(fieldName, values, CardTypeOnAccountEntity.FieldSortCode);
                            // The table name is reset to the entity's table name after the manager
                            // returns, so callers can rely on it whatever name the manager
                            // produced.
                            dt.TableName = CardTypeOnAccountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Exceptions from the business work are logged through the user-center
                            // helper, which is still open at this point, and then rethrown to the
                            // caller.
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on success and
                            // failure alike, before the outer block closes the user-center
                            // connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Covers failures opening the user-center connection or writing the audit
                    // entry; exceptions rethrown by the inner handler pass through here as well
                    // and are logged once more.
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, the reverse of the order in which
                    // the two connections were opened.
                    dbHelperAuth.Close();
                }
            }

            // Reached only on success, so the recorded time spans both connection lifetimes and
            // the manager call.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回数据集包含列名称，为空时返回数据集包含全部列</param>
        /// <param name="whereSql">WHERE 条件语句，如“FieldName = {0}”</param>
        /// <param name="sort">排序字符串，为空时使用实体类的默认排序字符串</param>
        /// <returns>ADO.NET DataTable</returns>		
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // All three optional arguments may be null; string concatenation renders them as empty
            // text, and sort is logged as received, before the default below is applied.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：获取数据表02，返回DT：" + selectField
                + "，条件：" + whereSql
                + "，排序：" + sort);
            // A null or empty sort falls back to the entity's sort-code field, so a call that
            // omits every optional argument still hands the manager a non-empty sort.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CardTypeOnAccountEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(CardTypeOnAccountEntity.TableName);
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    // The audit label carries the suffix 02, which separates this overload from
                    // the other GetDataTable variants in the audit log.
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // selectField and whereSql go to the manager unchanged; whereSql is a
                            // condition string, as the parameter documentation describes, and this
                            // method adds no checks of its own on it.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as in the first overload: callers get a
                            // table named after the entity whatever the manager set.
                            dt.TableName = CardTypeOnAccountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数（KeyValuePair数组）</param>
        /// <param name="selectField">返回数据集包含列名称，为空时返回数据集包含全部列</param>
        /// <param name="sort">排序字符串，为空时使用实体类的默认排序字符串</param>
        /// <returns>ADO.NET DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ParametersToString renders the key/value list only for the text log; the list object
            // itself is passed to the manager unchanged.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：获取数据表03，返回DT：" + selectField
                + "，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters)
                + "，排序：" + sort);
            // Same defaulting as the string-condition overload: a null or empty sort becomes the
            // sort-code field.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CardTypeOnAccountEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(CardTypeOnAccountEntity.TableName);
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // Conditions arrive as field/value pairs rather than a condition
                            // string; note the manager's argument order here is selectField,
                            // parameters, sort.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = CardTypeOnAccountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #endregion

        #region 获取分页数据表
        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回数据集包含列名称，为空时返回数据集包含全部列</param>
        /// <param name="whereSql">WHERE 条件语句，如“FieldName = {0}”</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="sort">排序字符串，为空时使用实体类的默认排序字符串</param>
        /// <param name="group">分组（分组语句中不包含“GROUP BY”）</param>
        /// <returns>ADO.NET DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：取分页数据表01，分页取DT：" + selectField
                + "，条件：" + whereSql
                + "，排序：" + sort
                + "，页：" + pageIndex);
            DataTable dt = new DataTable(CardTypeOnAccountEntity.TableName);
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    // The audit entry for a page request is written before the page is read, so it
                    // exists even if paging fails.
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly with the
                            // table name and the Id field. sort is passed as received, so unlike
                            // GetDataTable a null sort is not replaced here. recordCount is set by
                            // DbLogic as an out argument; if that call throws, no count reaches
                            // the caller.
                            dt = DotNet.Utilities.DbLogic.GetDataTableByPage(dbHelper, out recordCount, CardTypeOnAccountEntity.TableName, CardTypeOnAccountEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql,group);
                            // Renamed after DbLogic returns, matching the other table-returning
                            // methods.
                            dt.TableName = CardTypeOnAccountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region 实体

        #region public CardTypeOnAccountEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">编号</param>
        /// <returns>CardTypeOnAccountEntity</returns>
        public CardTypeOnAccountEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：取实体01，获取实体 Id：" + id);
            // Returned as whatever the manager gives back for id, including null if the manager
            // returns null; failure paths throw instead of returning null.
            CardTypeOnAccountEntity entity = null;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    // Audit entry written before the lookup, so every request for an entity is
                    // recorded whether or not it finds a row.
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // Lookup is by primary Id; no shaping happens here, so the entity the
                            // manager builds is exactly what the caller receives.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region CardTypeOnAccountEntity GetEntityByCode(string code)

        #region public CardTypeOnAccountEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">业务主键</param>
        /// <returns>CardTypeOnAccountEntity</returns>
        public CardTypeOnAccountEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Starts as null and is replaced only by the manager's result; every failure path
            // throws rather than returning it.
            CardTypeOnAccountEntity entity = null;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    // The audit label is a descriptive phrase while the text log line above
                    // records the method as GetEntityByCode, so the two logs name this call
                    // differently.
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // Looks up by the business code rather than Id; handling of a code
                            // that matches several rows or none is left to the manager's
                            // GetEntityByCode.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #endregion

        #endregion
        #endregion

        #region 属性

        #region GetIdByCode
        /// <summary>
        /// 根据编号获取编号
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>编号</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value; the compiler accepts this because every path either
            // assigns it inside the inner try or throws.
            string propertyValue;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // Expressed as a generic property read with condition Code = code and
                            // target column Id. For code A01 the manager is asked for the Id of
                            // the row whose Code is A01, and its answer is returned as a string.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(CardTypeOnAccountEntity.FieldCode, code), CardTypeOnAccountEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region GetNameByCode
        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string propertyValue;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    // This audit label is the same one GetNameById writes; the method info passed
                    // alongside is what tells the two apart in the audit log.
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // Same lookup as GetIdByCode with the target column switched to Name:
                            // condition Code = code, result is that row's Name as read by the
                            // manager.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(CardTypeOnAccountEntity.FieldCode, code), CardTypeOnAccountEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region GetNameById
        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string propertyValue;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    // Shares its audit label with GetNameByCode; only the method info passed to
                    // the log manager differs.
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // Condition on the Id column instead of Code; the parameter named Id
                            // is the lookup key, and the returned string is what the manager reads
                            // from the Name column.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(CardTypeOnAccountEntity.FieldId, Id), CardTypeOnAccountEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region GetProperty
        /// <summary>
        /// 根据编号获取相应列的数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">编号</param>
        /// <param name="targetField">目标数据列</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Assigned only inside the inner try; the compiler's definite-assignment check passes
            // because the catch blocks rethrow.
            string propertyValue;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // The caller chooses targetField freely while the condition is fixed
                            // to Id = id. For id 7 and targetField Name this reads the Name of row
                            // 7. The column name is passed through without being checked against
                            // the entity's fields.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(CardTypeOnAccountEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region GetProperty

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 根据条件获取相应的数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数（数据库字段名与数据库参数名,如：UserName = UserName）</param>
        /// <param name="targetField">目标数据列</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated while building the log line, so a pair whose
            // Value is null throws NullReferenceException here, before either database is opened.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // The single key/value pair is forwarded unchanged, so the condition
                            // column is chosen by the caller, unlike the Id and Code wrappers
                            // above that build the pair themselves.
                            propertyValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 根据条件获取相应的数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数（数据库字段名与数据库参数名,如：UserName = UserName）</param>
        /// <param name="targetField">目标数据列</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ParametersToString is used instead of Key and Value directly, so this overload does
            // not call ToString on each value while logging.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：GetProperty03，根据条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // Several pairs form the condition and the manager decides how they
                            // combine; the result is a single string even if several rows satisfy
                            // the condition.
                            propertyValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #endregion

        #region SetProperty

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据编号设置相应的数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">编号</param>
        /// <param name="parameters">参数（数据库字段名与数据库参数名,如：UserName = UserName）</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));

            // Stays 0 unless the manager's update returns a count, which is then returned as the
            // affected-row number.
            int result = 0;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no audit entry is written on opening; for writes
                    // the entry is added only after the update succeeds, with the change text
                    // attached.
                    dbHelperAuth.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // GetUpdateLog runs before SetProperty so it executes against the row
                            // as it stands before the change; putting it after the update would
                            // build the log text from the already-changed row.
                            string logText = manager.GetUpdateLog(id, parameters);
                            // The update is keyed by the given id with the caller's field/value
                            // pairs; no transaction is opened, so this single call is the whole
                            // write.
                            result = manager.SetProperty(id, parameters);
                            // Written through the user-center helper after the business update. If
                            // this audit write throws, the business update has already been
                            // executed and is not undone, as this method opens no transaction.
                            BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logText);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据编号设置相应的数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件参数（数据库字段名与数据库参数名,如：UserName = UserName）</param>
        /// <param name="parameters">参数（数据库字段名与数据库参数名,如：UserName = UserName）</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ParametersToString has an overload for a single pair, used here for the condition,
            // and the list overload for the new values.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetProperty02，条件：（" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameter)
                + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // The condition is first resolved to a single Id through GetProperty;
                            // only that one Id is logged and updated, even when the condition
                            // could match more rows.
                            string id = manager.GetProperty(whereParameter, CardTypeOnAccountEntity.FieldId);
                            // If no row matches, id holds whatever GetProperty returns for a miss,
                            // and that value is passed on to GetUpdateLog and SetProperty as is.
                            string logText = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            // The audit text pairs the resolved Id with the change description
                            // built before the update.
                            BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + logText);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据编号设置相应的数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数（数据库字段名与数据库参数名,如：UserName = UserName）</param>
        /// <param name="parameters">参数（数据库字段名与数据库参数名,如：UserName = UserName）</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetProperty03，条件（：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters)
                + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // Conditions are resolved to every matching Id through GetProperties,
                            // and each of those rows is then logged and updated on its own.
                            string[] ids = manager.GetProperties(whereParameters, CardTypeOnAccountEntity.FieldId);
                            // No transaction is opened in this overload: if an update fails
                            // part-way, rows handled in earlier iterations keep their changes. An
                            // empty Id array leaves result at 0 and writes no audit entry.
                            foreach (string id in ids)
                            {
                                string logText = manager.GetUpdateLog(id, parameters);
                                // result accumulates the per-row counts; with three matching Ids
                                // each returning 1, the method returns 3.
                                result += manager.SetProperty(id, parameters);
                                // One audit entry per updated row, written right after that row's
                                // update and before the next Id is processed.
                                BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 根据编号设置相应的数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">要更新数据对应的名称（可以为id之外的列名）</param>
        /// <param name="values">要更新数据对应的值（编号数组）</param>
        /// <param name="parameter">更新对应的字段值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join on the object array calls ToString on each element, so values {1, 2}
            // with name Code log as "Code:1,2"; a null values array throws here.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values)
                + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction is begun before the Ids are looked up, so the
                            // lookup, every update and the commit run on the same business
                            // connection as one unit.
                            dbHelper.BeginTransaction();
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // name can be any column; its values are matched to collect Ids. For
                            // name Code and values {A, B}, the Ids of the rows coded A and B come
                            // back and each is updated.
                            string[] ids = manager.GetProperties(name, values, CardTypeOnAccountEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Only one field/value pair is written per row here; SetProperty05
                                // is the variant that takes a list of pairs.
                                string logText = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                // Audit entries go through the user-center helper, on which no
                                // transaction is begun in this method, so they are written
                                // independently of the business commit.
                                BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                            // Commit happens only after every row has been updated and audited;
                            // any exception in the loop skips it and lands in the rollback below.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback undoes business updates made in the loop before the
                            // exception is logged and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据编号设置相应的数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">要更新数据对应的名称（可以为id之外的列名）</param>
        /// <param name="values">要更新数据对应的值（编号数组）</param>
        /// <param name="parameters">参数（数据库字段名与数据库参数名,如：UserName = UserName）</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values)
                + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // As in SetProperty04, the transaction covers the Id lookup as well as
                            // every update.
                            dbHelper.BeginTransaction();
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);

                            // Filled by one of the two branches below. In the direct branch null
                            // entries stay null and other values go through ToString, so values
                            // {5, null} become Ids {"5", null}.
                            string[] ids = null;
                            // When name is id in any letter case the values are taken as Ids
                            // directly and no lookup runs; any other column name is resolved to
                            // Ids first. A null name throws in ToLower, inside the transaction, so
                            // the rollback path runs.
                            if (name.ToLower() != "id") ids = manager.GetProperties(name, values, CardTypeOnAccountEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // Each Id is audited and updated in turn; a null Id from the direct
                            // branch is passed to the manager as is.
                            foreach (string id in ids)
                            {
                                string logText = manager.GetUpdateLog(id, parameters);
                                // result sums the counts of all rows, so it can exceed
                                // values.Length only if the manager reports more than one row per
                                // Id.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                            // Committed once, after the whole loop; a failure on any Id rolls back
                            // the updates made for earlier Ids.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 批量根据编号（键值Id）设置相应的数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">一组条件值对应目标编号</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">批量更新的值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in ("
                + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    // This method records a start entry before any work, in addition to one entry
                    // per updated row.
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The manager is created before the length check, so a rejected call
                            // still opens the business connection before throwing.
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);

                            // Ids and values are paired by position, so both arrays must have the
                            // same length; a mismatch is logged and thrown before the transaction
                            // begins, and the handler below logs it again as it passes through.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                                throw ex;
                            }

                            // The transaction starts only after the length check passes and covers
                            // every update in the loop.
                            dbHelper.BeginTransaction();
                            // Position counter that pairs each id with the value at the same
                            // index: ids {1, 2} with values {x, y} set row 1 to x and row 2 to y.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Each update is a single field/value pair built from updateField
                                // and the paired value; the change text for that row is built
                                // before its update runs.
                                string logText = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The same pair is built a second time for the update itself;
                                // result sums the per-row counts.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + logText);
                                // Advanced after the audit entry so the next id reads the next
                                // value.
                                i++;
                            }
                            // Commit follows the last row; an exception in any row skips it and
                            // rolls the whole batch back.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 批量根据编号（键值Code）设置相应的数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">一组条件值对应目标编号</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">批量更新的值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The log line joins codes and values separately, so the pairing by position is
            // visible only by counting entries in each list.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in ("
                + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);

                            // codes and updateValues are paired by position. If updateValues is
                            // shorter, indexing throws IndexOutOfRangeException inside the
                            // transaction and the rollback path runs; surplus values are never
                            // read.
                            dbHelper.BeginTransaction();
                            int i = 0;
                            // The loop variable holds a code, not an Id; no Id lookup happens, and
                            // each code becomes the condition of its own update.
                            foreach (string id in codes)
                            {
                                // The manager is given the condition pair Code = code and the
                                // value pair updateField = updateValues[i]; result adds up the
                                // counts it returns.
                                result += manager.SetProperty(new KeyValuePair<string, object>(CardTypeOnAccountEntity.FieldCode, id), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // No GetUpdateLog text is built in this method, so the audit entry
                                // records the code, the field and the new value instead.
                                BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + id + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // Committed after all codes are processed, so the batch applies as a
                            // whole or not at all.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion

        #region GetProperties

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 根据条件属性名称（属性值数组）获取目标属性（目标属性数组）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件属性名称(可以为id之间对应的属性名，如：CNName)</param>
        /// <param name="values">条件属性值(条件属性数组,如中文名称数组)</param>
        /// <param name="targetField">目标属性名（如userName）</param>
        /// <returns>目标属性（目标属性数组）</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] propertyValues;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    // Audit entry written up front, as for the other read methods.
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // The array is returned as the manager builds it; this method neither
                            // sorts, trims nor de-duplicates it.
                            propertyValues = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 根据条件获取相应属性数据（键值数组）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标属性名（如userName）</param>
        /// <returns>目标属性（目标属性数组）</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：GetProperties02，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] propertyValues;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // Same lookup with a list of condition pairs instead of one field and
                            // a value array; SetProperty03 performs this kind of lookup through
                            // its own manager instance rather than calling this method.
                            propertyValues = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
        #endregion

        #endregion
        #endregion

        #region CRUD

        #region public string Add(BaseUserInfo userInfo, CardTypeOnAccountEntity entity)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体类</param>
        /// <param name="statusCode">返回操作码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>编号</returns>
        public string Add(BaseUserInfo userInfo, CardTypeOnAccountEntity entity, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：Add");
            // Empty until AddEntity returns; it is what the caller gets back as the new record's
            // Id.
            string id = string.Empty;
            // statusCode is cleared first and statusMessage is assigned only on success; on
            // failure the method throws, so neither out value reaches the caller.
            statusCode = string.Empty;

            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry on opening; the add is audited only after AddEntity succeeds,
                    // with the new Id.
                    dbHelperAuth.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // A single insert through the manager with no transaction; the insert
                            // is the whole write.
                            id = manager.AddEntity(entity);
                            // The OKAdd enum value is turned into its name with ToString, and
                            // GetStateMessage maps that code to the text returned through
                            // statusMessage.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry is the last step, so a failing insert leaves no add
                            // entry, only the exception log.
                            BaseLogManager.Instance.Add(dbHelperAuth,userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(),
                            "新增，Id（" + id + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, CardTypeOnAccountEntity entity)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体类</param>
        /// <param name="statusCode">返回操作码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, CardTypeOnAccountEntity entity, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Held outside the try so the change text built before the update is still in scope
            // for the audit call.
            string logText = string.Empty;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);

                            // Built before UpdateEntity runs, so it executes against the stored
                            // row before the entity's values are written.
                            logText = manager.GetUpdateLog(entity);
                            // result is the count the manager reports for this single entity
                            // update.
                            result = manager.UpdateEntity(entity);
                            // The status pair is set only after a successful update, mirroring Add
                            // with OKUpdate in place of OKAdd.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry is added last, after the status code and message are
                            // set.
                            BaseLogManager.Instance.Add(dbHelperAuth,userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(),
                            "更新：Id（" + entity.Id.ToString() + "），" + logText);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion

        #region 删除

        #region SetDeleted(BaseUserInfo userInfo, string id)

        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 根据编号设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    // For these soft deletes the audit entry is written before the business
                    // change, while SetDeletedByCode audits only after its change returns.
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // The manager's SetDeleted is called with false as its second
                            // argument; the returned count becomes the result.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 根据条件设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数（数据库字段名与数据库参数名,如：UserName = UserName）</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() appears in both the text log and the audit entry; a null
            // Value throws at the first of these, before any connection opens.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // This manager overload takes only the pair, with no second argument,
                            // unlike the Id and list variants.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据条件设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetDeleted03，参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    // The parameter list is rendered twice, once for the text log and once for the
                    // audit entry, both before the business call runs.
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // Same false second argument as the Id overload; the combined
                            // conditions select the rows the manager marks.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">业务主键</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // Builds the condition Code = code itself and delegates to the same
                            // single-pair manager overload as SetDeleted02.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(CardTypeOnAccountEntity.FieldCode, code));
                            // Audited only after the manager call returns, so a failed soft delete
                            // leaves no entry here, only the exception log.
                            BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion

        #region 批量操作

        #region public string BatchAdd(BaseUserInfo userInfo, CardTypeOnAccountEntity[] entities)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体类数组</param>
        /// <param name="statusCode">返回操作码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>编号</returns>
        public string BatchAdd(BaseUserInfo userInfo, CardTypeOnAccountEntity[] entities, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：BatchAdd");
            // Overwritten on each loop pass, so only the last inserted entity's Id is returned; an
            // empty entities array returns the empty string.
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // All inserts share one transaction: the commit comes after the loop
                            // and the status values, so a failing AddEntity rolls back the earlier
                            // inserts of the batch.
                            dbHelper.BeginTransaction();
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            foreach (CardTypeOnAccountEntity entity in entities)
                            {
                                id = manager.AddEntity(entity);
                                // One audit entry per inserted entity with its new Id, although
                                // only the last Id is returned to the caller.
                                BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                            }
                            // Status is set after the loop; for an empty array the transaction
                            // still commits and OKAdd is reported.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, CardTypeOnAccountEntity[] entities)
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体类数组</param>
        /// <param name="statusCode">返回操作码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, CardTypeOnAccountEntity[] entities, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // Each entity is logged and updated in turn inside the transaction;
                            // result sums the counts, so three entities updated once each give 3.
                            foreach (CardTypeOnAccountEntity entity in entities)
                            {
                                // Built before UpdateEntity for the same reason as in Update: the
                                // change text is computed against the row before this entity is
                                // written.
                                string logText = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(),
                                "Id：" + entity.Id + "，" + logText);
                            }
                            // OKUpdate is set after the loop and before the commit; if the commit
                            // throws, the exception propagates and the status values never reach
                            // the caller.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">编号数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);
                    // The audit entry lists all ids and is written through the user-center helper
                    // before the business transaction begins.
                    DotNet.Business.BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // The transaction is begun after the manager is created; a single
                            // manager call soft-deletes the whole array, with false as its second
                            // argument as in SetDeleted01.
                            dbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            // One call means one count: result is whatever total the manager
                            // reports for the array.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">业务主键数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the using blocks, though it is only assigned and read inside the
            // inner try.
            string[] ids = null;
            using (IDbHelper dbHelperAuth = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperAuth.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardTypeOnAccountManager manager = new CardTypeOnAccountManager(dbHelper,userInfo);
                            // Codes are resolved to Ids before the transaction begins, so the
                            // lookup is outside the committed unit; the Ids, not the codes, are
                            // passed to SetDeleted and recorded in the audit entry.
                            ids = manager.GetProperties(CardTypeOnAccountEntity.FieldCode, codes, CardTypeOnAccountEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // Uses the same array overload and false argument as BatchSetDelete,
                            // applied to the resolved Ids.
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // Audited only after the commit succeeds, listing the resolved Ids
                            // joined by commas.
                            BaseLogManager.Instance.Add(dbHelperAuth,userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperAuth, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperAuth.Close();
                }
            }

            // As in every method here, the debug timing is closed only on a successful return.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion
        #endregion
    }
}
