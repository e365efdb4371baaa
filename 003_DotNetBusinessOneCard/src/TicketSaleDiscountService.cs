/*
 * Reads, updates and marks as deleted ticket sale discount records on behalf of remote callers.
 * Each call is handed to a TicketSaleDiscountManager built on a business-database helper, or to
 * DbLogic for paging. Every public method follows the same path: call StartDebug, write a text log
 * line, then open a helper on the user-center database. That helper carries audit entries and
 * exception logging, and a second, nested helper on the business database does the data work.
 * Failures are logged through the user-center helper and rethrown, and both helpers close in
 * finally blocks. Most batch and multi-row writes wrap their business-side work in one
 * transaction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using System.Reflection;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 售票折扣
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class TicketSaleDiscountService : MarshalByRefObject, ITicketSaleDiscountService, ITicketSaleDiscountServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every BaseLogManager.Add call and included in most
        /// LogUtil lines, so audit entries from all methods of this class group under one name in
        /// the user-center log.
        /// </summary>
        string serviceName = "TicketSaleDiscount";
        /// <summary>
        /// Field initializers copy the static connection settings when an instance is constructed;
        /// reassigning BaseSystemInfo afterwards does not change an instance that already exists.
        /// This one feeds the user-center helper, which only writes audit entries and exception
        /// records.
        /// </summary>
        readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection used for every data read and write; the helper type comes separately from
        /// BaseSystemInfo.BusinessDbType at each call, so the two settings are expected to describe
        /// the same kind of database.
        /// </summary>
        readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region GetDataTable
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="fieldName">名称</param>
        /// <param name="values">条件数组</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The value from StartDebug is handed to EndDebug at the end; any exception below
            // skips EndDebug, so only calls that return normally reach it.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values are joined with commas only for the text log, e.g. fieldName Code with values
            // {"A","B"} logs Code in (A,B); a null values array makes string.Join throw here,
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // This named empty table is replaced by the manager's result; because every failure
            // rethrows, the caller never receives the placeholder itself.
            DataTable dataTable = new DataTable(TicketSaleDiscountEntity.TableName);
            // The user-center helper is opened first and closed last, so audit and exception
            // logging stay available for the whole business operation nested inside it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // This outer try catches failures in opening the user-center connection and
                // writing the audit entry, and also receives every exception rethrown by the inner
                // catch.
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // For reads, the audit entry is written before the query runs, so a read
                    // attempt is recorded even if the business query later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            // The business connection is opened only after the audit write
                            // succeeds; if auditing throws, the business database is never
                            // touched.
                            dbHelper.Open(BusinessDbConnection);
                            // A new manager is created for each call on this helper and with the
                            // caller's userInfo, and is dropped when the method returns, so no
                            // manager state carries over between calls.
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // Rows whose fieldName column matches one of values are fetched,
                            // ordered by the entity's sort-code column; this overload offers the
                            // caller no way to choose another order.
                            dataTable = ticketSaleDiscountManager.GetDataTable(fieldName, values, TicketSaleDiscountEntity.FieldSortCode);
                            // The table name is set again after the manager call so the returned
                            // table always carries the entity's table name, whatever name the
                            // manager gave it.
                            dataTable.TableName = TicketSaleDiscountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, whose using block is still
                            // active here because the business block is nested inside it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // The rethrown exception also reaches the outer catch, which passes it
                            // to LogException again through the same helper before it propagates
                            // to the caller.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on success and on failure; the using
                            // block then disposes the helper as well.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally{
                    // Runs after the business helper has already been closed and disposed, so on
                    // exit the order is business first, user center last.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="selectField">返回的数据库字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same bracket as the other methods: StartDebug here, EndDebug only after both
            // connections close without an exception.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are logged as given, before the empty-sort default
            // below is applied, so the text log shows an empty sort when the default ends up being
            // used.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the entity's sort-code column, e.g. sort ""
            // becomes FieldSortCode; any non-empty value from the caller passes through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketSaleDiscountEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(TicketSaleDiscountEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The label 获取数据表02 tells this overload apart from the other GetDataTable
                    // variants in the audit log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // The manager receives selectField, whereSql and sort in that order;
                            // whereSql is condition text from the caller, so its syntax has to
                            // suit the business database type, and null selectField or whereSql
                            // are passed on as they are.
                            dataTable = ticketSaleDiscountManager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = TicketSaleDiscountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="parameters">条件</param>
        /// <param name="selectField">返回的数据库字段</param>
        /// <param name="sort">排序</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list for the text log only; the
            // list object itself is what reaches the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the string-condition overload: a null or empty sort means
            // FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketSaleDiscountEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(TicketSaleDiscountEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // The key-value pairs serve as the condition instead of a SQL string;
                            // note that the manager takes selectField before the parameters, the
                            // reverse of this method's own parameter order.
                            dataTable = ticketSaleDiscountManager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = TicketSaleDiscountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序字段（不含排序关键字ASC或DESC）</param>
        /// <param name="pageIndex">页索引（从0开始，动网、SqlServer用）</param>
        /// <param name="pageSize">页记录数</param>
        /// <param name="selectField">返回的数据库字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组的SQL语句（不含Group By关键字）</param>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the text log; pageSize and group do not appear in it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Unlike the GetDataTable overloads, this method does not default an empty sort, so
            // sort reaches the paging query exactly as passed.
            DataTable dataTable = new DataTable(TicketSaleDiscountEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry comes before the paged query, as in the other read methods.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging goes through DbLogic directly rather than the manager, keyed
                            // on the entity table and its Id column. With a zero-based pageIndex,
                            // pageIndex 2 and pageSize 20 ask for the third block of twenty rows.
                            // recordCount is assigned only by this call and is meaningful only
                            // when the method returns normally.
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, TicketSaleDiscountEntity.TableName, TicketSaleDiscountEntity.FieldId,
                                sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = TicketSaleDiscountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region GetEntity(string id)
        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="id">主键</param>
        public TicketSaleDiscountEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The requested id is written to the text log before any connection opens, so even
            // failed lookups leave a trace there.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and is overwritten only by the manager result; there is no not-found
            // check here, so callers must handle a null result if the manager returns one.
            TicketSaleDiscountEntity ticketSaleDiscountEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry precedes the lookup, so entity reads are recorded whether or not
                    // the record exists.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // Primary-key lookup; the entity object from the manager is returned
                            // to the caller as is.
                            ticketSaleDiscountEntity = ticketSaleDiscountManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ticketSaleDiscountEntity;
        }

        /// <summary>
        /// 按编码取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编码</param>
        public TicketSaleDiscountEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            TicketSaleDiscountEntity ticketSaleDiscountEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit label 按编号取实体 differs from the method name used in the text log
                    // line, so each log has to be searched by its own wording.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // Lookup by the Code column; if several rows share a code, which one
                            // comes back depends on the manager's GetEntityByCode.
                            ticketSaleDiscountEntity = ticketSaleDiscountManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ticketSaleDiscountEntity;
        }
        #endregion

        #region GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取Id
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value; the compiler accepts the later return because every path
            // that leaves the try without assigning it ends in a throw.
            string id;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // When matching audit entries to calls, note that the label is fixed text,
                    // while the lookup itself runs from the Code column to the Id column.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // Single-column lookup with condition Code = code and result column
                            // Id, e.g. code "A01" returns, as a string, the Id of the row whose
                            // Code is A01.
                            id = ticketSaleDiscountManager.GetProperty(new KeyValuePair<string, object>(TicketSaleDiscountEntity.FieldCode, code), TicketSaleDiscountEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region GetNameById(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 根据编号获取Name
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string name;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // GetNameById writes the same audit label, so in the user-center log the two
                    // methods are told apart only by the method information passed alongside.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // The condition column is Code and the result column is Name; the
                            // value comes back as a string.
                            name = ticketSaleDiscountManager.GetProperty(new KeyValuePair<string, object>(TicketSaleDiscountEntity.FieldCode, code), TicketSaleDiscountEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 根据Id获取Name
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The parameter is spelled Id with a capital letter; it is the value matched against
            // the entity's Id column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string name;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // Id-to-Name lookup through the same manager GetProperty path as the
                            // code variant, with only the condition column changed.
                            name = ticketSaleDiscountManager.GetProperty(new KeyValuePair<string, object>(TicketSaleDiscountEntity.FieldId, Id), TicketSaleDiscountEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #region GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="id">键值</param>
        /// <param name="targetField">目标列</param>
        /// <returns>返回值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // targetField comes from the caller and is passed on as a column name; the text log
            // records it so the requested column can be traced.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string targetValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // Wraps the string id into an Id = id condition, so the same
                            // pair-based manager GetProperty that serves the other overloads
                            // serves here too.
                            targetValue = ticketSaleDiscountManager.GetProperty(new KeyValuePair<string, object>(TicketSaleDiscountEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return targetValue;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>返回值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called for the log, so a condition with a null Value
            // throws NullReferenceException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string targetValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // The condition pair goes to the manager unchanged, with its Key as
                            // the column and its Value as the value to match.
                            targetValue = ticketSaleDiscountManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return targetValue;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>返回值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string targetValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // All pairs in parameters together form the condition; one targetField
                            // value comes back as a string, taken from the row the manager selects
                            // for them.
                            targetValue = ticketSaleDiscountManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return targetValue;
        }
        #endregion

        #region SetProperty 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="id">主键值</param>
        /// <param name="parameters">更新的属性名及属性值（可包含修改者、修改日期和修改SQL等）</param>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Holds the row count reported by the manager and is returned only after a normal
            // exit.
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    // Unlike the read methods, no audit entry is written before the work; the
                    // entry is added only after the update succeeds, so failed updates leave only
                    // an exception record.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // The change description is computed before SetProperty runs; doing it
                            // afterwards would compute it from a row that already holds the new
                            // values.
                            string updateLog = ticketSaleDiscountManager.GetUpdateLog(id, parameters);
                            // Runs without a transaction, so if the audit write that follows
                            // throws, the update stays in the business database while the
                            // exception still reaches the caller.
                            count = ticketSaleDiscountManager.SetProperty(id, parameters);
                            // The audit text carries the id and the change description, e.g. 更新
                            // (Id:42)： followed by whatever GetUpdateLog returned for that id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="whereParameter">键值对</param>
        /// <param name="parameters">更新的属性名及属性值（可包含修改者、修改日期和修改SQL等）</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition pair and the update list are both formatted with ParametersToString
            // for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // The condition is resolved to a single Id string first, and only that
                            // Id is passed to the update; for conditions matching several rows,
                            // the list-based overload collects every Id with GetProperties
                            // instead.
                            var id = ticketSaleDiscountManager.GetProperty(whereParameter, TicketSaleDiscountEntity.FieldId);
                            // Same description-then-write order as the id overload, applied to the
                            // Id found above.
                            string updateLog = ticketSaleDiscountManager.GetUpdateLog(id, parameters);
                            count = ticketSaleDiscountManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">更新的属性名及属性值（可包含修改者、修改日期和修改SQL等）</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // Every Id matching all where pairs is collected before any update
                            // begins; an empty result leaves count at 0 and writes no audit entry.
                            string[] ids = ticketSaleDiscountManager.GetProperties(whereParameters, TicketSaleDiscountEntity.FieldId);
                            // Each Id is updated separately and its count added, e.g. three
                            // matching rows that each report 1 give a total of 3.
                            foreach (var id in ids)
                            {
                                var updateLog = ticketSaleDiscountManager.GetUpdateLog(id, parameters);
                                // No transaction surrounds this loop, so if the third of five
                                // updates throws, the first two stay applied.
                                count += ticketSaleDiscountManager.SetProperty(id, parameters);
                                // One audit entry per Id, written right after that Id's own
                                // update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="name">名称</param>
        /// <param name="values">值</param>
        /// <param name="parameter">键值对</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join takes the object values and writes each one's string form into the log;
            // a null values array throws here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins right after the connection opens, before the
                            // Id lookup, so the lookup and all updates run inside it, and the
                            // catch rolls it back on any exception.
                            dbHelper.BeginTransaction();
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // Ids of rows whose name column matches one of values are collected,
                            // e.g. name Code with values {"A","B"} yields the Ids of the rows
                            // carrying those codes.
                            string[] ids = ticketSaleDiscountManager.GetProperties(name, values, TicketSaleDiscountEntity.FieldId);
                            foreach (var id in ids)
                            {
                                // This overload updates one column per row, given as a single
                                // key-value pair, and describes the change before writing it.
                                var updateLog = ticketSaleDiscountManager.GetUpdateLog(id, parameter);
                                count += ticketSaleDiscountManager.SetProperty(id, parameter);
                                // Audit entries go to the user-center database, which is not part
                                // of the business transaction; after a rollback, entries already
                                // written for earlier Ids remain.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after every Id has been updated and logged.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all business-side updates made by this call, including
                            // those already added to count.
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="name">名称</param>
        /// <param name="values">值</param>
        /// <param name="parameters">键值对</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // Stays null until one of the two branches below fills it.
                            string[] ids = null;
                            // Case-insensitive test for the Id column name: "Id", "ID" or "id"
                            // take values directly as Ids and skip the lookup, while any other
                            // name such as Code goes through GetProperties. A null name throws
                            // here inside the transaction and is rolled back like any other error.
                            if (name.ToLower() != "id")
                                ids = ticketSaleDiscountManager.GetProperties(name, values, TicketSaleDiscountEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Ids from the direct branch are not looked up in the table first;
                            // values {5, null} become {"5", null}, and each entry, including null,
                            // is handed to GetUpdateLog and SetProperty as it is.
                            foreach (var id in ids)
                            {
                                var updateLog = ticketSaleDiscountManager.GetUpdateLog(id, parameters);
                                count += ticketSaleDiscountManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="ids">键值数组</param>
        /// <param name="updateField">更新的字段</param>
        /// <param name="updateValues">更新的值组</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids and updateValues are both joined for the text log, so a null array in either
            // throws here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A start entry is written to the audit log before the batch; entries for each
                    // id follow inside the loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match: 3 ids with 2 values stop here, before any update is made and
                            // before the transaction begins.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                // This error is logged here and again by the inner and outer catch
                                // blocks it passes through on the way out.
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction starts only after the length check has passed.
                            dbHelper.BeginTransaction();
                            // i walks updateValues in step with the loop over ids: ids {"7","9"}
                            // with values {"on","off"} set the row with Id 7 to on and the row
                            // with Id 9 to off.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // updateField is the same column for every row; only the value
                                // changes from position to position.
                                string updateLog = ticketSaleDiscountManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                count += ticketSaleDiscountManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                i++;
                            }
                            // Commit follows the last pair; a failure on any pair sends control to
                            // the catch, which rolls back the whole batch.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 按编号批量设置属性
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="codes">编号集合</param>
        /// <param name="updateField">更新的字段</param>
        /// <param name="updateValues">更新的属性值集合</param>
        /// <returns>更新数量</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // There is no length comparison in this method, so updateValues needs at least as many
            // entries as codes; otherwise indexing below throws and the batch is rolled back.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    // No audit entry is written before the batch here; each code gets one after
                    // its own update.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // The transaction is begun after the manager is created; the manager
                            // was given this same helper, which is how its updates fall under this
                            // transaction.
                            dbHelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates go straight by a Code condition, with no Id lookup and
                                // no GetUpdateLog call, so the audit entry records only the code,
                                // the column and the new value rather than a change description.
                                count += ticketSaleDiscountManager.SetProperty(new KeyValuePair<string, object>(TicketSaleDiscountEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Example of the audit text: code "A" with updateField Status and
                                // value 1 logs 更新：Code(A)，字段（Status）：1.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(),
                                    "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region GetProperties 获取属性
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="fieldName">名称</param>
        /// <param name="values">值数组</param>
        /// <param name="targetField">返回的列</param>
        /// <returns>目标列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // fieldName and values appear in the text log as an in-list, e.g. Code in (A,B).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] targetValues;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry precedes the lookup, as in the other read methods.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // One targetField value per matching row comes back as a string array;
                            // the order and any duplicates follow the manager's GetProperties.
                            targetValues = ticketSaleDiscountManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return targetValues;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">返回的列</param>
        /// <returns>目标列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] targetValues;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // Same as the array-based GetProperties but with a list of
                            // column/value pairs as the condition; the list-based SetProperty uses
                            // this same manager call to collect Ids.
                            targetValues = ticketSaleDiscountManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return targetValues;
        }
        #endregion
        #region Add 新增
        #region string Add(BaseUserInfo userInfo, TicketSaleDiscountEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>Id</returns>
        public string Add(BaseUserInfo userInfo, TicketSaleDiscountEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Starts empty and is replaced by the manager's new id on every normal exit; a failure
            // rethrows, so the empty value is never returned.
            string id = string.Empty;
            // statusCode is set early so it has a value on every path; statusMessage is set only
            // inside the try, which the compiler accepts because every failing path rethrows
            // instead of returning.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // The manager inserts the entity and reports its Id; no checks on the
                            // entity happen in this method.
                            id = ticketSaleDiscountManager.AddEntity(entity);
                            // On success the status is OKAdd, and the message text is then looked
                            // up from that code by the manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = ticketSaleDiscountManager.GetStateMessage(statusCode);
                            // Audit entry written after the insert, recording the new Id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion
        #endregion

        #region Update 更新
        #region int Update(BaseUserInfo userInfo, TicketSaleDiscountEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, TicketSaleDiscountEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int count = 0;
            statusCode = string.Empty;
            // Declared outside the using blocks but filled only inside them; it is used solely to
            // build the audit text.
            string updateLog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // The change description is taken before UpdateEntity writes;
                            // reversing the order would compute it after the stored row already
                            // holds the new values.
                            updateLog = ticketSaleDiscountManager.GetUpdateLog(entity);
                            // count is the row count reported by the manager; the status below is
                            // OKUpdate regardless, so a count of 0 still comes back with OKUpdate.
                            count = ticketSaleDiscountManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = ticketSaleDiscountManager.GetStateMessage(statusCode);
                            // Audit text holds the entity Id and the change description, written
                            // only after the update succeeded.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion
        #endregion

        #region Delete 删除
        #region SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 根据ID置删除标记
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="id">id</param>
        /// <returns>int</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Here the audit entry precedes the change, so a deletion attempt is recorded
                    // even if SetDeleted then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // The returned count is whatever the manager's SetDeleted reports for
                            // this id and is passed back unchanged.
                            count = ticketSaleDiscountManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 根据条件置删除标记
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="parameter">参数</param>
        /// <returns>int</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is used in both the text log and the audit text, so a
            // null Value throws here, before the user-center connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the change, recording the condition as Key=Value.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // Rows matching the single condition pair are handled by the manager
                            // in one call, and no transaction is opened here.
                            count = ticketSaleDiscountManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 根据条件置删除标记
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="parameters">参数</param>
        /// <returns>int</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The whole condition list is recorded in the audit entry before the change
                    // runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // All pairs together form the condition passed to the manager in one
                            // call.
                            count = ticketSaleDiscountManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 根据编码置删除标记
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="code">编码</param>
        /// <returns>int</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    // Unlike the other SetDeleted overloads, the audit entry here comes after the
                    // change, so only successful calls are recorded.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // Builds a Code = code condition and reuses the pair-based manager
                            // SetDeleted; apart from the log order, this matches calling the pair
                            // overload with that condition.
                            count = ticketSaleDiscountManager.SetDeleted(new KeyValuePair<string, object>(TicketSaleDiscountEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion
        #endregion

        #region 批量操作
        #region BatchAdd 批量新增
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">状态</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>最后新增的Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, TicketSaleDiscountEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten by each insert, so after the loop it holds the Id of the last entity;
            // with an empty array it stays string.Empty while the call still reports OKAdd.
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction covers all inserts, so a failure on any entity rolls
                            // back those already inserted by this call.
                            dbHelper.BeginTransaction();
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            foreach (TicketSaleDiscountEntity entity in entities)
                            {
                                // Entities are inserted in array order, e.g. for three entities
                                // the third one's Id is the one returned.
                                id = ticketSaleDiscountManager.AddEntity(entity);
                                // Audit entries go to the user-center database outside the
                                // transaction, so they remain even if the batch is rolled back
                                // later.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                            }
                            // The status is set once after the loop, not once per entity.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = ticketSaleDiscountManager.GetStateMessage(statusCode);

                            // Commit follows the status assignment; an exception from the commit
                            // itself still reaches the catch.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region BatchUpdate 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="entities">实体集合</param>
        /// <param name="statusCode">状态</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>int</returns>
        public int BatchUpdate(BaseUserInfo userInfo, TicketSaleDiscountEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Sums the counts reported per entity, e.g. 2 entities that each update 1 row return
            // 2.
            int count = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            foreach (TicketSaleDiscountEntity entity in entities)
                            {
                                // The change text for each entity is computed before its update,
                                // as in the single Update.
                                string updateLog = ticketSaleDiscountManager.GetUpdateLog(entity);
                                count += ticketSaleDiscountManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // OKUpdate is set even when the summed count is 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = ticketSaleDiscountManager.GetStateMessage(statusCode);

                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every entity updated so far in this call, while their
                            // audit entries in the user-center database stay.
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region BatchSetDelete 批量删除
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="ids">主键数组</param>
        /// <returns>int</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids are joined for both the text log and the audit entry; a null array throws in
            // this log line before anything else runs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int count = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A single audit entry for the whole batch is written before the change.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // The transaction wraps one manager call that receives the whole id
                            // array at once, and the returned count covers all of them together.
                            dbHelper.BeginTransaction();
                            count = ticketSaleDiscountManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">操作者</param>
        /// <param name="codes">编码</param>
        /// <returns>int</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int count = 0;
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try // exception logging
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try // exception logging
                        {
                            dbHelper.Open(BusinessDbConnection);
                            TicketSaleDiscountManager ticketSaleDiscountManager = new TicketSaleDiscountManager(dbHelper, userInfo);
                            // Codes are turned into Ids before the transaction begins; the count
                            // returned later is what the manager reports for the Ids found, not
                            // codes.Length.
                            ids = ticketSaleDiscountManager.GetProperties(TicketSaleDiscountEntity.FieldCode, codes, TicketSaleDiscountEntity.FieldId);
                            // The transaction covers only the delete marking, which begins after
                            // the lookup.
                            dbHelper.BeginTransaction();
                            count = ticketSaleDiscountManager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                            // The audit entry lists the resolved Ids rather than the codes and is
                            // written after the commit, so a batch reaches the audit log only once
                            // its changes are committed.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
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
                finally{
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion
        #endregion
    }
}
