/*
 * Offers read, write and soft-delete operations on one entity table as a WCF service, and every
 * public method follows the same two-connection sequence. A method writes a file log line, opens
 * the user-center database for audit and exception entries, then opens the business database and
 * passes the data work to a tCardFTInPosItemManager built on that connection. Both connections are
 * closed in finally blocks, inner first, and every caught exception is logged and rethrown to the
 * caller. Write methods fetch an update log before changing a row, and the multi-row writes that
 * use a transaction begin it on the business connection only.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// The WCF attribute puts the server-side exception detail into the fault sent to the client.
    /// Every catch block in this class rethrows, so any database or argument error that a manager
    /// call raises reaches the caller with its message attached rather than as a generic fault.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tCardFTInPosItemService : MarshalByRefObject, ItCardFTInPosItemService, ItCardFTInPosItemServiceAuto
    {
        /// <summary>
        /// This label is passed as the service name to every BaseLogManager entry and is written
        /// into every LogUtil line. Audit rows from these methods can therefore be filtered by this
        /// value, so changing it also changes how existing log queries match.
        /// </summary>
        private string serviceName = "tCardFTInPosItem";

        /// <summary>
        /// Both connection strings are copied from BaseSystemInfo when the instance is constructed,
        /// so a later change to BaseSystemInfo reaches only instances created after it. The
        /// user-center connection carries only log and exception entries, and the business
        /// connection carries the actual table reads and writes.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values) 根据条件获取数据表
        /// <summary>
        /// 根据条件获取数据表
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="values">值数组:in (, ... , )</param>
        /// <returns>表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns an int that is handed back to EndDebug just before the return.
            // EndDebug runs only on the success path: when an exception is rethrown, the method
            // leaves before reaching it, so failed calls are never closed off by EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This file log line is outside every try block, so a null userInfo or a null values
            // array fails here with no entry from BaseExceptionManager. string.Join throws
            // ArgumentNullException on a null array, so callers must pass an array even when it is
            // empty.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // This empty table is only a starting value. On success it is replaced by the
            // manager's result at the next assignment, and on failure the method rethrows, so the
            // empty table itself is never returned.
            DataTable dTable = new DataTable(tCardFTInPosItemEntity.TableName);
            // The using block disposes the helper. The finally block further down closes the
            // connection explicitly, whether or not the inner work succeeded.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection has to be opened first, because both the audit
                    // entry below and every exception handler in this method write through it.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The audit entry is written before the business connection is opened. The
                    // read is therefore recorded even if it later fails, and the entry carries no
                    // result details.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened inside its own try, so a failure
                            // to connect is still written to the exception log through the
                            // user-center helper opened above.
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The sort is always the entity's sort-code column in this overload.
                            // The callers have no way to choose the order, unlike the other
                            // GetDataTable overloads.
                            dTable = manager.GetDataTable(fieldName, values, tCardFTInPosItemEntity.FieldSortCode);
                            // The table name is set again after the manager returns. The client
                            // therefore always receives a table named after the entity, whatever
                            // name the manager's query gave it.
                            dTable.TableName = tCardFTInPosItemEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                            // This rethrow leaves the inner try, so the outer catch below runs as
                            // well. An exception raised during the business-database work is thus
                            // written to the exception log twice: once here and once by the outer
                            // handler.
                            throw ex;
                        }
                        finally
                        {
                            // Closing the business connection in finally releases it on both
                            // paths. A rethrown exception passes through here before the outer
                            // handler sees it.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    // This outer handler catches failures to open the user-center connection or to
                    // write the audit entry, and it also catches every exception rethrown from the
                    // inner block.
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, after the business connection.
                    // The exception handlers above need it open to write their entries.
                    userCenterDbHelper.Close();
                }
            }
            // This call is reached only when both blocks finished without throwing. It closes the
            // timing started by StartDebug with the same start value.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)  根据条件获取数据表
        /// <summary>
        /// 根据条件获取数据表
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="selectField">指定的列</param>
        /// <param name="whereSql">条件语句，第一个字符为空格,如: and fieldName=value or fieldName2 in (value1,value2,valueN)</param>
        /// <param name="sort">排序，如: fieldName2, fieldName2 DESC</param>
        /// <returns>表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // This overload has the same two-connection structure as the first one. It differs
            // only in taking a free-form column list, a where clause and a sort expression instead
            // of a column name and a value list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Null selectField, whereSql or sort are concatenated as empty text here, so this log
            // line works even when every optional argument is left out.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the entity's sort-code column. For example, a
            // call with sort "" is sent to the manager as the FieldSortCode column, while a sort
            // such as "fieldName2 DESC" passes through unchanged.
            if (string.IsNullOrEmpty(sort)) { sort = tCardFTInPosItemEntity.FieldSortCode; }
            DataTable dTable = new DataTable(tCardFTInPosItemEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The audit entry records only the method and label, not the where clause. The
                    // where clause appears only in the file log line written above.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // whereSql is passed through as text, and the XML doc says it must
                            // begin with a space and a leading "and". The manager appends it to
                            // its own query, so a clause without that leading space would run into
                            // the preceding SQL.
                            dTable = manager.GetDataTable(selectField, whereSql, sort);
                            // The result is renamed to the entity table name, as in the first
                            // overload, so callers get the same table name from every GetDataTable
                            // variant.
                            dTable.TableName = tCardFTInPosItemEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)  根据条件获取数据表
        /// <summary>
        /// 根据条件获取数据表
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="parameters">参数列表</param>
        /// <param name="selectField">指定的列</param>
        /// <param name="sort">排序，如: fieldName2, fieldName2 DESC</param>
        /// <returns>表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the parameter list into text for this log line.
            // The list is serialised before any database work, so a failure in that conversion is
            // not recorded by BaseExceptionManager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // As in the where-clause overload, an empty sort defaults to the sort-code column, so
            // an unsorted call still returns rows in FieldSortCode order.
            if (string.IsNullOrEmpty(sort)) { sort = tCardFTInPosItemEntity.FieldSortCode; }
            DataTable dTable = new DataTable(tCardFTInPosItemEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The argument order differs from this method's own signature: the
                            // manager takes selectField first, then the parameter list, then the
                            // sort. Swapping them while editing would send the column list where
                            // the conditions are expected.
                            dTable = manager.GetDataTable(selectField, parameters, sort);
                            dTable.TableName = tCardFTInPosItemEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)  根据条件获取数据表
        /// <summary>
        /// 根据条件获取数据表
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="recordCount">返回总记录数</param>
        /// <param name="sort">排序，如: fieldName2, fieldName2 DESC</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页行数</param>
        /// <param name="selectField">指定的列</param>
        /// <param name="whereSql">条件语句，第一个字符为空格,如: and fieldName=value or fieldName2 in (value1,value2,valueN)</param>
        /// <param name="group">GroupBy语句,如: group by id</param>
        /// <returns>表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // The paging overload does not default an empty sort. Whatever the caller passes,
            // including null, goes straight to DbLogic.GetDataTableByPage.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is logged, not pageSize or group. A log line therefore cannot show
            // how many rows a page held.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dTable = new DataTable(tCardFTInPosItemEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging is delegated to DbLogic with the entity table name and its Id
                            // column as the key field, not to the manager. recordCount is filled
                            // by that call through the out parameter, so it carries the total row
                            // count matching whereSql rather than the count in the returned page.
                            dTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tCardFTInPosItemEntity.TableName, tCardFTInPosItemEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The page table is renamed to the entity table, matching the
                            // non-paged GetDataTable overloads.
                            dTable.TableName = tCardFTInPosItemEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dTable;
        }
        #endregion

        #region public tCardFTInPosItemEntity GetEntity(BaseUserInfo userInfo, string id) 取得一个实体
        /// <summary>
        /// 取得一个实体
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public tCardFTInPosItemEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The Id is written to the file log before any lookup, so a request for a missing Id
            // still leaves a trace here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // entity starts as null and is replaced only by the manager's result. What is returned
            // when no row matches depends on manager.GetEntity; this method passes that value
            // through unchanged.
            tCardFTInPosItemEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The lookup is keyed on the Id exactly as the caller passed it. No
                            // trimming or conversion happens in this method.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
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
        #endregion

        #region 根据编号，获取实体
        /// <summary>
        /// 根据编号，获取实体
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public tCardFTInPosItemEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code lookup follows the same pattern as GetEntity, with the search going through
            // manager.GetEntityByCode instead of an Id lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            tCardFTInPosItemEntity entity = null;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The audit label here identifies the lookup by code. The code value itself
                    // appears only in the file log line above.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // Whether several rows can share one code, and which of them would be
                            // returned, is decided by manager.GetEntityByCode, not by this method.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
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
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code) 根据 ItemCode 返回Id
        /// <summary>
        /// 根据 ItemCode 返回Id
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="code">ItemCode</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This method resolves a code to the row's Id by reading a single property, without
            // loading the whole entity.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // returnValue starts as an empty string, so the method never returns null on its own.
            // Any other value comes from manager.GetProperty.
            string returnValue = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The condition is a single key/value pair, FieldCode equal to code,
                            // and the target column is FieldId. For code "A01", the manager reads
                            // the Id column of the row whose code column holds "A01".
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tCardFTInPosItemEntity.FieldCode, code), tCardFTInPosItemEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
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
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code) 根据 ItemCode返回 ItemName
        /// <summary>
        /// 根据 ItemCode返回 ItemName
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="code">ItemCode</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This is the same single-property read as GetIdByCode, except that the name column is
            // read instead of the Id column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string returnValue = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The condition stays on the code column and only the target changes
                            // to FieldName. The GetIdByCode and GetNameByCode methods differ only
                            // in this argument.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tCardFTInPosItemEntity.FieldCode, code), tCardFTInPosItemEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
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
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id) 根据 Id返回 Name
        /// <summary>
        /// 根据 Id返回 Name
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The parameter is named Id with a capital letter, unlike the other methods, but it is
            // used the same way: as the value matched against the Id column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string returnValue = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // Here the condition pair uses FieldId, so the lookup runs by primary
                            // key and reads the name column.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tCardFTInPosItemEntity.FieldId, Id), tCardFTInPosItemEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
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
        #endregion


        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField) 根据 Id 获取目标列 
        /// <summary>
        /// 根据 Id 获取目标列
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This is the general form of the single-column lookups above. The caller chooses
            // targetField, and the row is still selected by Id.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string returnValue = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // targetField is passed through without checking, so any column name
                            // the manager accepts can be read through this service method.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tCardFTInPosItemEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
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
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField) 根据条件获取目标列 
        /// <summary>
        /// 根据条件获取目标列
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any try block, so a null Value throws here.
            // The caller must supply a non-null condition value even if the database column allows
            // null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string returnValue = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The caller's key/value pair becomes the where condition directly.
                            // For example, ("ItemCode", "A01") with targetField "ItemName" returns
                            // the name stored for code A01, in the same way as GetNameByCode.
                            returnValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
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
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField) 根据条件获取目标列 
        /// <summary>
        /// 根据条件获取目标列
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="parameters">条件，请注意不要重名</param>
        /// <param name="targetField">列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The XML doc asks for condition names without duplicates. The list is passed on as
            // given, and this method does not check the names.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string returnValue = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // All pairs in the list go to the manager together, and the manager
                            // decides how they are combined into one condition. A single value is
                            // returned even if several rows match.
                            returnValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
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
        #endregion


        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters) 根据id设置列值，修改时以列名匹配修改
        /// <summary>
        /// 根据id设置列值
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Unlike the read methods, the SetProperty overloads write their audit entry after the
            // update, so the entry can include the update log gathered before the change.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            int rowAffected = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written here. The user-center connection is opened early
                    // only so that the later audit entry and the exception handlers can use it.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The update log must be read before SetProperty runs, because it is
                            // built from the stored row. Reading it afterwards would compare the
                            // new values with themselves and show no change.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // No transaction is opened in this overload, so the single SetProperty
                            // call is the only write and it stands on its own.
                            rowAffected = manager.SetProperty(id, parameters);
                            // The audit entry is written only when the update did not throw. A
                            // failed update leaves an exception entry instead.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rowAffected;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 根据条件设置列值，单条
        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="whereParameter">条件参数，请注意不要重名</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString is called here with a single pair and again with a
            // list, so it accepts both shapes for the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int rowAffected = 0;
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
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The where pair is resolved to one Id first, and the update then goes
                            // by that Id. Only the single value returned by GetProperty is
                            // updated, even if the condition would match more rows.
                            string id = manager.GetProperty(whereParameter, tCardFTInPosItemEntity.FieldId);
                            string updateLog = manager.GetUpdateLog(id, parameters);     // 先记录日志再更新，否则更新源数据就变了。
                            // The update runs by Id rather than by the original condition, so the
                            // update log above and the update here refer to the same row.
                            rowAffected = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rowAffected;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 根据条件设置列值，多条
        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="whereParameters">条件参数，请注意不要重名</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This overload updates every row matching the condition list, one Id at a time, and
            // adds up the affected-row counts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int rowAffected = 0;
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
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // All matching Ids are fetched before any row changes, so updating a
                            // column that also appears in whereParameters does not change which
                            // rows the loop visits.
                            string[] ids = manager.GetProperties(whereParameters, tCardFTInPosItemEntity.FieldId);
                            // No transaction wraps this loop. If the update for the third Id
                            // throws, the first two rows stay changed and the caller still
                            // receives the exception.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);     // 先记录日志再更新，否则更新源数据就变了。
                                // rowAffected adds the count from each per-Id update. For three
                                // Ids that each update one row, the method returns 3.
                                rowAffected += manager.SetProperty(id, parameters);
                                // Each row gets its own audit entry with its own update log,
                                // written immediately after that row's update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rowAffected;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter) 根据条件设置列值
        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">列值,如:Id,为in条件: (value1, value2, valueN)</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values goes through string.Join, so it must not be null. An empty array logs an
            // empty list and then leads to a lookup over no values.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int rowAffected = 0;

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
                            // The transaction is begun on the business connection only. The audit
                            // entries written inside the loop go through the user-center helper
                            // and are not part of this transaction.
                            dbHelper.BeginTransaction();
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The name/values pair acts as an IN condition on the column name. For
                            // name "ItemCode" and values {"A01","A02"}, the Ids of the rows
                            // holding either code are collected.
                            string[] ids = manager.GetProperties(name, values, tCardFTInPosItemEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameter);     // 先记录日志再更新，否则更新源数据就变了。
                                // This overload updates a single column per row, as a key/value
                                // pair, while the next overload accepts a whole list of column
                                // assignments.
                                rowAffected += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // The commit happens only after every Id has been updated. A failure
                            // in any iteration goes to the catch block, which rolls back all the
                            // business-database updates from this call.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // RollbackTransaction is called before the exception is logged, so the
                            // business changes are undone even if writing the exception entry then
                            // fails.
                            dbHelper.RollbackTransaction();
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rowAffected;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters) 根据条件设置列值
        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">列值,如:Id,为in条件: (value1, value2, valueN)</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This overload follows SetProperty04 except for two points: it takes several column
            // assignments, and it skips the Id lookup when the condition column is the Id itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int rowAffected = 0;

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
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            string[] ids = null;
                            // The column name is compared in lower case, so "Id", "ID" and "id"
                            // all take the direct branch below. Any other name, such as
                            // "ItemCode", goes through a lookup that turns the values into Ids.
                            if (name.ToLower() != "id")
                            {
                                ids = manager.GetProperties(name, values, tCardFTInPosItemEntity.FieldId);
                            }
                            else
                            {
                                // When the condition column is already Id, the values are used as
                                // the Ids without checking that the rows exist. For values {5,
                                // "a7", null}, ids becomes {"5", "a7", null}; null elements stay
                                // null and are passed to GetUpdateLog and SetProperty as they are.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);     // 先记录日志再更新，否则更新源数据就变了。
                                // Ids that match no row presumably add nothing to rowAffected, so
                                // the returned count can be smaller than the number of values
                                // passed.
                                rowAffected += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // As in SetProperty04, all per-Id updates are committed together, so
                            // either every listed row changes or none does.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rowAffected;
        }
        #endregion


        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 设置批量属性 
        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="ids">Id 三组原则基本对应相等</param>
        /// <param name="updateField">更新的列</param>
        /// <param name="updateValues">更新的列值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids and updateValues are paired by position. For ids {"1","2"} and values {"x","y"},
            // row 1 gets "x" and row 2 gets "y" in updateField.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int rowAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The audit entry is labelled as the start of the batch and is written before
                    // the business connection opens. One further entry per row is written inside
                    // the loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The length check comes before the transaction and before any update.
                            // An array mismatch, such as three ids with two values, stops the
                            // method before any row is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                // The mismatch is raised as a plain Exception and flows through
                                // the same catch blocks as a database error, so the client
                                // receives it as a fault with this message.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                // 异常日志
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                                throw ex;
                            }
                            // The transaction starts only after the arrays have been validated,
                            // and it covers all the per-row updates in the loop below.
                            dbHelper.BeginTransaction();

                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The update log for each row is built from the same single pair
                                // that is written next, so the log shows the old and new value of
                                // updateField for that Id.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));     // 先记录日志再更新，否则更新源数据就变了。
                                // Each row is updated by its Id with one column assignment.
                                // rowAffected adds up the per-row counts across the batch.
                                rowAffected += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                ++i;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rowAffected;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 按编号更新批量属性 
        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="codes">ItemCode 三组原则基本对应相等</param>
        /// <param name="updateField">更新的列</param>
        /// <param name="updateValues">更新的列值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Here codes take the place of ids. Rows are matched by their code column, and the
            // value for each code comes from the same position in updateValues.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int rowAffected = 0;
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
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // This overload does not compare the array lengths. If updateValues is
                            // shorter than codes, indexing it throws IndexOutOfRangeException
                            // inside the try, and the whole batch is rolled back.
                            dbHelper.BeginTransaction();

                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The update is made by condition pair, not by Id, and no update
                                // log is read first. The audit entry below therefore records only
                                // the code, the column and the new value, not the old value.
                                rowAffected += manager.SetProperty(new KeyValuePair<string, object>(tCardFTInPosItemEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit entry is built from the arguments rather than from
                                // stored data. It is written even when no row holds that code and
                                // the update affected zero rows.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                ++i;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rowAffected;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 取多个属性
        /// <summary>
        /// 取多个属性
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">列值</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>目标值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null for string.Join. The file log shows the condition as an IN
            // list, such as "ItemCode in (A01,A02)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            // The result starts as an empty array, not null. On success it is replaced by whatever
            // array the manager returns.
            string[] returnValue = new string[0];
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // This method has the same signature and behaviour as the Id lookup
                            // used inside SetProperty04, so it lets a client preview which rows
                            // such an update would touch.
                            returnValue = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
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
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField) 取多个属性
        /// <summary>
        /// 取多个属性
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>目标值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition-list form of GetProperties matches the lookup used inside
            // SetProperty03 to collect the Ids to update.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] returnValue = new string[0];
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // One value is returned per matching row for targetField. The order of
                            // the array is whatever the manager's query produces.
                            returnValue = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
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
        #endregion


        #region public string Add(BaseUserInfo userInfo, tCardFTInPosItemEntity entity, out string statusCode, out string statusMessage) 新增一个实体
        /// <summary>
        /// 新增一个实体
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回新操作的编号</param>
        /// <param name="statusMessage">返回新操作的状态信息</param>
        /// <returns>新添加行的主键</returns>
        public string Add(BaseUserInfo userInfo, tCardFTInPosItemEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Entity contents are not written to the file log; only the new Id is recorded, and
            // only in the audit entry after the insert.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            string returnValue = string.Empty;
            // statusCode is set to empty before any work, but statusMessage is assigned only on
            // success. That compiles because every failure path ends in a rethrow, never in a
            // return.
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
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // AddEntity returns the new row's key as text. That key is both the
                            // return value and the Id written in the audit entry.
                            returnValue = manager.AddEntity(entity);
                            // statusCode holds the OKAdd enum member's name as text, and the
                            // manager turns that name into the readable statusMessage returned
                            // alongside it.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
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
        #endregion

        #region public int Update(BaseUserInfo userInfo, tCardFTInPosItemEntity entity, out string statusCode, out string statusMessage)  更新一个实体
        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回新操作的编号</param>
        /// <param name="statusMessage">返回新操作的状态信息</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, tCardFTInPosItemEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int rowAffected = 0;
            // As in Add, statusCode is given a starting value here while statusMessage is set only
            // on success, just before the audit entry.
            statusCode = string.Empty;
            string updateLog = string.Empty;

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
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The update log is taken from the entity before UpdateEntity writes
                            // it, so the audit entry shows the stored values next to the incoming
                            // ones.
                            updateLog = manager.GetUpdateLog(entity);
                            rowAffected = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity.Id is read for the audit text after the update. A null entity
                            // would already have failed in GetUpdateLog inside the try and been
                            // logged there.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rowAffected;
        }

        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id)  按 Id 设置删除状态
        /// <summary>
        /// 按 Id 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="id">Id</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The soft-delete methods write their audit entry before the business work, like the
            // read methods, so the attempt is recorded even when the delete fails.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int rowAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The manager's SetDeleted is called with false as its second
                            // argument. The returned count is passed straight back to the caller.
                            rowAffected = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rowAffected;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 根据条件设置删除状态
        /// <summary>
        /// 根据条件设置删除状态
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in the single-pair GetProperty overload, parameter.Value must not be null,
            // because it is turned into text for the file log before any try block.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int rowAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The condition text is built a second time for the audit entry. Both strings
                    // come from the same Key and Value, so they always match.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The single-pair overload of the manager's SetDeleted is used here,
                            // with no extra argument, unlike the Id and list variants that pass
                            // false.
                            rowAffected = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rowAffected;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters) 根据条件设置删除状态
        /// <summary>
        /// 根据条件设置删除状态
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The parameter list is logged to the file and to the audit entry with the same
            // ParametersToString call, before any row is marked.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int rowAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The whole condition list goes to the manager in one call, with false
                            // as the second argument, the same as the Id variant.
                            rowAffected = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rowAffected;
        }
        #endregion


        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code) 按编号设置删除标志
        /// <summary>
        /// 按编号设置删除标志
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Unlike the other SetDeleted variants, this one writes its audit entry only after the
            // rows are marked, so a failed delete leaves no audit entry but does leave an
            // exception entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int rowAffected = 0;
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
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The code is wrapped as a FieldCode condition pair, so this is the
                            // single-pair SetDeleted above, fixed to the code column. Every row
                            // holding that code is marked.
                            rowAffected = manager.SetDeleted(new KeyValuePair<string, object>(tCardFTInPosItemEntity.FieldCode, code)); ;
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rowAffected;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, tCardFTInPosItemEntity[] entities, out string statusCode, out string statusMessage) 批量新增实体
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">返回新操作的编号</param>
        /// <param name="statusMessage">返回新操作的状态信息</param>
        /// <returns>新添加行的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tCardFTInPosItemEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The file log records only the method name. The Ids of the new rows appear only in
            // the per-entity audit entries.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            string returnValue = string.Empty;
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
                            // All inserts in the batch share one business-database transaction, so
                            // a failure on any entity undoes the inserts made before it.
                            dbHelper.BeginTransaction();
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            foreach (tCardFTInPosItemEntity entity in entities)
                            {
                                // returnValue is overwritten on every pass, so the method returns
                                // only the key of the last inserted entity. For three entities it
                                // returns the third key; for an empty array it returns
                                // string.Empty with statusCode still set to OKAdd.
                                returnValue = manager.AddEntity(entity);
                                // The audit entries go through the user-center helper, outside the
                                // business transaction. A rollback therefore does not remove
                                // entries already written for earlier entities.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // The status is set after the loop and before the commit. If the
                            // commit itself throws, the caller receives the exception rather than
                            // these values.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            // 异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // The rollback above runs before this rethrow, and the outer handler
                            // logs the exception again once control leaves the inner block.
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
                    // 异常日志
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
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, tCardFTInPosItemEntity[] entities, out string statusCode, out string statusMessage) 批量更新实体
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">返回新操作的编号</param>
        /// <param name="statusMessage">返回新操作的状态信息</param>
        /// <returns>影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tCardFTInPosItemEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // BatchUpdate follows the same pattern as Update, but it loops over entities inside
            // one business transaction and adds up the affected-row counts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            int rowAffected = 0;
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
                            dbHelper.BeginTransaction();
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            foreach (tCardFTInPosItemEntity entity in entities)
                            {
                                // Each entity's update log is read before its own update and
                                // inside the same transaction, so it reflects earlier updates in
                                // this batch if two entities share an Id.
                                string updateLog = manager.GetUpdateLog(entity);
                                // rowAffected adds up the per-entity counts. For four entities
                                // that each update one row, the method returns 4.
                                rowAffected += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The commit follows the status assignment. An exception at any point
                            // before it, including in the status lookup, rolls back every update
                            // in the batch.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rowAffected;
        }

        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)  按 Id 批量设置删除状态
        /// <summary>
        /// 按 Id 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="ids">Id</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join requires a non-null ids array, and an empty array logs an empty list.
            // The same joined text is used again for the audit entry below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int rowAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The audit entry lists every Id before any row is marked, so it records the
                    // request even if the delete then fails and is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The transaction begins after the manager is built and covers the
                            // single SetDeleted call that marks all listed Ids.
                            dbHelper.BeginTransaction();
                            // All Ids go to the manager in one call with false as the second
                            // argument. The returned count is the method's result as it is.
                            rowAffected = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rowAffected;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)  按 Code 批量设置删除状态
        /// <summary>
        /// 按 Code 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">用户身份信息</param>
        /// <param name="codes">Code</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Codes are first turned into Ids and then soft-deleted by Id, so codes that match no
            // row add nothing to the count.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int rowAffected = 0;
            // ids is declared outside the using blocks, but it is read only inside the try, where
            // it is set before use.
            string[] ids = null;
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
                            tCardFTInPosItemManager manager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            // The code-to-Id lookup runs before the transaction begins, so it
                            // reads committed data and is not undone by a rollback.
                            ids = manager.GetProperties(tCardFTInPosItemEntity.FieldCode, codes, tCardFTInPosItemEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // Only the Ids found by the lookup are marked. For codes {"A01","B02"}
                            // where only A01 exists, ids holds one element and the count comes
                            // from that single row.
                            rowAffected = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // This audit entry is written after the commit and lists the resolved
                            // Ids rather than the codes the caller sent, so a code that matched
                            // nothing leaves no trace in it.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            // 异常日志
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
                    // 异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);

                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The returned count is the one reported by the manager's SetDeleted. It covers only
            // rows that matched a code, not the number of codes sent.
            return rowAffected;
        }
        #endregion
    }
}
